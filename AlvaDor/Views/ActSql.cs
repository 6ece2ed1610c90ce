/*
 * Runs the SQL text typed by the user through a DataModulSql and shows the result. The field names
 * of the first result row become a header row of TextViews, and an AdapterFields over the same
 * data module fills the list. Clicking a row item writes that item's Tag as a string into
 * tvClicked. The Next menu entry closes the activity.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AlvaDor.Engine;
using BriteDor;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.PlattformExtensions;
using static LorleVel.UnitTypeDefs;
namespace AlvaDor.Views
{
    [Activity(Label = "SQL-Befehl ausführen")]
    public class ActSql : ActivityBase
    {
        private ListView lv;
        private DataModulSql dmSql;


        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_SQL;
        }


        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActSql);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SupportActionBar?.SetDisplayHomeAsUpEnabled(false);
            dmSql = new DataModulSql(Ctrl);
            FindViewById<Button>(Resource.Id.btnExecute).Click += new System.EventHandler(BtnExecuteClick);
            FindViewById<Button>(Resource.Id.btnClear).Click += new System.EventHandler(BtnClearClick);
            lv = FindViewById<ListView>(Resource.Id.lvResult);
        }

        private void BtnClearClick(object sender, System.EventArgs e)
        {
            FindViewById<EditText>(Resource.Id.edSql).Text = "";
        }

        private void BtnExecuteClick(object sender, System.EventArgs e)
        {
            // The input is trimmed before it is executed. The header and the adapter are then
            // rebuilt from dmSql.Ergebnis.
            dmSql.ExecuteCommand(FindViewById<EditText>(Resource.Id.edSql).Text.Trim());
            LinearLayout llFields = FindViewById<LinearLayout>(Resource.Id.lvSpalten);
            // The old headers are removed on every run. If there are no result rows, the header
            // stays empty, but the list adapter is still replaced.
            llFields.RemoveAllViews();
            if (dmSql.Ergebnis.Count > 0)
            {
                foreach (DataField ds in dmSql.Ergebnis[0].Fields)
                {
                    TextView tvField = new TextView(this);
                    tvField.SetPadding(5, 0, 0, 0);
                    tvField.Text = ds.Name;
                    llFields.AddView(tvField);
                }
            }
            AdapterFields adptFields = new AdapterFields(new AdapterHostInfo(this, GetViewId(), false), dmSql, false);
            adptFields.OnClickRowItem += AdapterOnClickRowItem;
            lv.Adapter = adptFields;
        }
        private void AdapterOnClickRowItem(object sender, GetRowItemEventArgs e)
        {
            TextView v = e.Item as TextView;
            if (v != null)
            {
                // Only clicks whose item is a TextView are handled. The text shown comes from its
                // Tag, not from its displayed text.
                FindViewById<TextView>(Resource.Id.tvClicked).Text = v.Tag.ToNetObject<string>();
            }
        }
        protected override void DoOnNext()
        {
            Finish();
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Layout.MenuNext, menu);
            return true;
        }
    }
}
