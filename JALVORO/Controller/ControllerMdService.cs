/*
 * Concrete service controller that starts the application from its own constructor and hands out
 * an Android data provider bound to itself.
 */
using LorleVel;
using MeldaVex.DBLoader;
using JALVORO.Engine;

namespace JALVORO.Controller
{
    public class ControllerMdService : ControllerService
    {
        public ControllerMdService(IDbPlattformAdapter pfAdapter, ViewGeneratorBase viewGen)
            : base(pfAdapter, viewGen)
        {
            // Runs after the base constructors finish, so culture setup and sync service creation
            // happen during construction.
            RunApplication();
        }
        protected override IDataModulProvider CreateDataProvider(ControllerBase controllerBase)
        {
            return new AndroidDataProvider(this);
        }

    }
}
