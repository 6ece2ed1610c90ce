using Android.App;
using Android.OS;

namespace AlvaDor.Views.CustomerOrientatedViews
{
    /// <summary>
    /// Auswahl der erledigten Termine (View 22): die Terminauswahl, die nur erledigte Termine lädt
    /// </summary>
    [Activity(Label = "Erledigte laden", Icon = "@drawable/icon")]
    public class ActAuswahlErledigt : ActAuswahlTermin
    {
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_LISTENAUSWAHL_ERLEDIGT;
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Set before base.OnCreate so the flag is already in the intent while the base
            // selection is created.
            Intent.PutExtra("Erledigt", true);
            base.OnCreate(bundle);
        }
    }
}
