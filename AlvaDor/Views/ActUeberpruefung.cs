using Android.App;
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Die Überprüfung eines Termins (Termintyp 2 und 4): oben das Objekt, darunter ihr Kopf (FragmentUeberpruefung:
    /// Beginnzeit, Partei, Objekttyp, Sachverständiger, Anwesender); Weiter übernimmt den Kopf und geht zu den Mängeln
    /// </summary>
    [Activity(Label = "Überprüfung", Icon = "@drawable/icon")]
    public class ActUeberpruefung : ActivityBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_UEBERPRUEFUNG;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActUeberpruefung);
        }

        /// <summary>
        /// The layout must hold a FragmentUeberpruefungHeader under ueberpruefung_fragment;
        /// otherwise the cast or the call throws.
        /// </summary>
        protected override void DoOnNext()
        {
            ((FragmentUeberpruefungHeader)SupportFragmentManager.FindFragmentById(Resource.Id.ueberpruefung_fragment)).DoOnNext();
        }
    }
}
