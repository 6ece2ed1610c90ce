using Android.App;
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Die Kehrung eines Objekts der Arbeitsliste: oben das Objekt (FragmentObjektDetails), darunter seine Leistungen
    /// (ListeLeistung; Hinzufügen, Bearbeiten und Löschen über DoAdd/DoEdit/DoDelete(62))
    /// </summary>
    [Activity(Label = "Kehrung", Icon = "@drawable/icon")]
    public class ActKehrung : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_KEHRUNG;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActKehrung);
        }

        // DoNext(62) startet die Unterschrift (56) für ein Ergebnis aus der Activity, die in ExchangeObject steht
        protected override void DoOnNext()
        {
            // Has to be set before base.DoOnNext, which starts the signature using this activity.
            Ctrl.ExchangeObject = this;
            base.DoOnNext();
        }
    }
}
