/*
 * Shows the net and gross price totals from DtPreise, formatted as currency. It refreshes them on
 * creation and whenever the controller reports DCID_PREISCHANGED. The totals are blanked when the
 * settings allow only delivery notes and do not allow showing prices.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using LorleVel;
using static LorleVel.ControllerBase;
namespace AlvaDor.Views
{
    [Activity(Label = "Preise", Icon = "@drawable/icon")]
    public class ActPreise : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_PREISE;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActPreise);
        }
        /// <summary>
        /// The price-change notification is handled here and returns early, so the base class never
        /// sees it. Every other change id is passed on to the base.
        /// </summary>
        protected override void Ctrl_OnNotifyChange(object sender, NotifyChangeEventArgs e)
        {
            if (e.ChangeId == UnitTypeDefs.DCID_PREISCHANGED)
            {
                RefreshSummen();
                return;
            }
            base.Ctrl_OnNotifyChange(sender, e);
        }

        private void RefreshSummen()
        {
            var tbNetto = FindViewById<TextView>(Resource.Id.txNetto);
            var tbBrutto = FindViewById<TextView>(Resource.Id.txBrutto);
            // Both views must exist; otherwise nothing is written.
            if (tbNetto == null || tbBrutto == null)
                return;

            if (Ctrl.DevInfo.Config.AndroidSettings.NurLieferscheine && !Ctrl.DevInfo.Config.AndroidSettings.ShowPreise)
            {
                tbNetto.Text = "";
                tbBrutto.Text = "";
                return;
            }

            // The `:c` format uses the current culture's currency format. If DtPreise is null, the
            // interpolation writes an empty string.
            tbNetto.Text = $"{Ctrl?.Dm.DmObjekt.DtPreise?.Netto:c}";
            tbBrutto.Text = $"{Ctrl?.Dm.DmObjekt.DtPreise?.Brutto:c}";
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RefreshSummen();
        }
    }
}
