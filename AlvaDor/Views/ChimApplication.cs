using System;
using System.Threading.Tasks;
using Android.App;
using JALVORO.Controller;
using LorleVel;
using MDPlattformAdapter;

namespace AlvaDor.Views
{
    /// <summary>
    /// Die Application der App: hält den einen Controller mit dem Plattformadapter und dem View-Generator von Android
    /// und daneben den Controller der Synchronisation (ohne Views der App), der im Hintergrund läuft
    /// </summary>
    [Application]
    public class ChimApplication : Application, IChimApplication
    {
        private ControllerMobile controller;
        private ControllerMdService syncController;
        // die Aufträge an die Synchronisation, nacheinander im Hintergrund
        private Task sync;

        public ControllerMobile GetController()
        {
            // Created lazily on the first call. Later calls return the same controller.
            if (controller == null)
            {
                controller = new ControllerMobile(PlattformAdapterAndroid.NewInstance(), new ViewGeneratorAndroid(this));
                // der Controller der Synchronisation: seine Meldungen gehen an den Controller der App
                sync = Task.Run(() =>
                {
                    syncController = new ControllerMdService(controller.DbPlattformAdapter, null);
                    syncController.OnNotifyChange += (sender, e) => controller.InvokeNotifyChange(e.ChangeId, e.Parameter);
                });
                // Anforderung an die Synchronisation (365): Aktion und Parameter
                controller.OnNotifyChange += (sender, e) =>
                {
                    if (e.ChangeId == UnitTypeDefs.CTRL_MESSAGE_TO_SYNC && e.Parameter is Tuple<int, int> auftrag)
                        sync = sync.ContinueWith(t => syncController.HandleAction(auftrag.Item1, auftrag.Item2));
                };
            }
            return controller;
        }
    }
}
