/*
 * Offers a fixed list of list types as plain text rows; tapping a row asks the controller to go on
 * from this view with the row's one-based number as the choice.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Auswahl der Liste, die der Arbeitsliste hinzugefügt wird: Zeile n ruft DoNext(11, n + 1)
    /// </summary>
    [Activity(Label = "Liste hinzufügen", Icon = "@drawable/icon")]
    public class ActListtypauswahl : ActivityBase
    {
        /// <summary>
        /// Order matters: a row's position plus one is the value sent, so Tagesarbeit sends 1 and
        /// Favoriten 12; reordering changes what each row selects.
        /// </summary>
        private static readonly string[] Listentypen = {
            "Tagesarbeit", "Termin laden", "Route laden", "Objekte laden", "Kehrbuch laden", "Objektpool laden",
            "Monatsgruppen", "Objektsuche", "Suche", "Strasse laden", "Erledigte", "Favoriten"
        };

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_LISTTYPAUSWAHL;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ListeMitTitel);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var listView = FindViewById<ListView>(Resource.Id.listView);
            listView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, Listentypen);
            listView.ItemClick += (sender, e) => Ctrl.DoNext(GetViewId(), e.Position + 1, false);
        }
    }
}
