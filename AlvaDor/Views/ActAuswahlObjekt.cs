/*
 * Activity for selecting a range of objects: on Next it reads the from and to entries as raw text
 * and passes them, with Mitarbeiter, Monat and Jahr, to Dm.AddListenAuswahl as an Objekte list
 * selection, then finishes.
 */
using Android.App;
using LorleVel;

namespace AlvaDor.Views
{
    [Activity(Label = "Objekte laden", Icon = "@drawable/icon")]
    public class ActAuswahlObjekt : ActAuswahlBase
    {
        public override int GetViewId()
        {
            return (int)StartActivityForResultId.AuswObjektLaden;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActAuswahlObjekt);
        }

        protected override void DoOnNext()
        {
            var von = FindViewById<Android.Widget.EditText>(Resource.Id.tvVonObjekt).Text;
            var bis = FindViewById<Android.Widget.EditText>(Resource.Id.tvBisObjekt).Text;

            Dm.AddListenAuswahl(UnitTypeDefs.ListenTyp.Objekte, Mitarbeiter, von, bis, Monat, Jahr);

            Finish();
        }
    }
}
