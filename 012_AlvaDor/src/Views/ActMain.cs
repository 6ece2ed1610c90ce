using Android.App;
using Android.OS;
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Der Start der App: setzt den Controller in Gang und geht weiter zur Arbeitsliste (oder zu den Einstellungen)
    /// </summary>
    [Activity(Label = "AlvaDor", MainLauncher = true, Icon = "@drawable/icon")]
    public class ActMain : ActivityBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_MAIN;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActMain);
        }

        protected override int? GetMenuInflater()
        {
            return Resource.Layout.MenuMain;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Ctrl.RunApplication();
            Ctrl.DoNext(GetViewId(), 0, false);
        }
    }
}
