using Android.App;

namespace AlvaDor.Views
{
    /// <summary>
    /// Ein durchgeführter Termin (View 65): oben das Objekt, darunter seine Bearbeitungsdaten (FragmentDurchgefuehrterTermin)
    /// </summary>
    [Activity(Label = "Durchgeführter Termin", Icon = "@drawable/icon")]
    public class ActDurchgefuehrterTermin : ActivityBase
    {
        /// <summary>
        /// The layout carries the content; the activity adds nothing beyond the view id.
        /// </summary>
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_ABSCHLUSS;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActDurchgefuehrterTermin);
        }
    }
}
