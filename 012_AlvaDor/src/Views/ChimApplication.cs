using Android.App;
using JALVORO.Controller;
using MDPlattformAdapter;

namespace AlvaDor.Views
{
    /// <summary>
    /// Die Application der App: hält den einen Controller mit dem Plattformadapter und dem View-Generator von Android
    /// </summary>
    [Application]
    public class ChimApplication : Application, IChimApplication
    {
        private ControllerMobile controller;

        public ControllerMobile GetController()
        {
            return controller ?? (controller = new ControllerMobile(PlattformAdapterAndroid.NewInstance(), new ViewGeneratorAndroid(this)));
        }
    }
}
