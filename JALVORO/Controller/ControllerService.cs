/*
 * Service controller that sets up the German culture, creates a sync service and hands it to the
 * view generator, then turns incoming action ids into sync tasks or sync start and stop calls.
 * RunApplication must run before actions arrive, since until then no sync service exists and every
 * action is left unhandled. Exceptions raised while handling an action are logged as fatal.
 */
using System;
using System.Globalization;
using System.Threading;
using BraneRa;
using LorleVel;
using LorleVel.MVC;
using RalbeDor;
using MeldaVex.DBLoader;
using SyncServiceStarter = JALVORO.Engine.SyncServiceStarter;

namespace JALVORO.Controller
{
    public enum ControllerTyp
    {
        Server = 0,
        Client = 1
    }

    public class ControllerService : ControllerMobileBase
    {
        private JALVORO.Engine.SyncServiceBase syncServiceBase;

        public ControllerService(IDbPlattformAdapter pfAdapter, ViewGeneratorBase viewGen)
            : base(pfAdapter, viewGen)
        {
        }

        /// <summary>
        /// Defaults to Server; subclasses may override it to report Client.
        /// </summary>
        public virtual ControllerTyp ControllerTyp => ControllerTyp.Server;

        /// <summary>
        /// Null before RunApplication, or when CreateSyncService returns a sync service that is not
        /// a SyncServiceStarter.
        /// </summary>
        public SyncServiceStarter SyncService => syncServiceBase as SyncServiceStarter;

        protected JALVORO.Engine.SyncServiceBase SyncServiceBase => syncServiceBase;

        public void RunApplication()
        {
            // Only the current thread gets this culture, for both formatting and UI resources.
            CultureInfo cultureInfo = new CultureInfo("de-DE");
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // Created before the view generator call so that it receives the ready sync service.
            syncServiceBase = CreateSyncService();

            // Skipped when no view generator is set.
            ViewGenerator?.RunApplication(SyncService);
        }

        protected virtual JALVORO.Engine.SyncServiceBase CreateSyncService()
        {
            return new SyncServiceStarter(this);
        }

        /// <summary>
        /// Returns true when the action id belongs to the sync service, false when it is unknown or
        /// handling fails.
        /// </summary>
        protected override bool InternalHandleAction(int actionId, object actionParam, ref HandleActionResult actionResult)
        {
            if (SyncService == null)
            {
                return false;
            }

            try
            {
                switch (actionId)
                {
                    case UnitTypeDefs.SRV_RESENDCHANGES:
                        SyncService.AddSyncTask(new SyncTask(SyncTask.ST_RESEND_PENDING_CHANGES));
                        return true;
                    case UnitTypeDefs.DCID_REQUESTBEFUND:
                        // A parameter that is not an int becomes a null task argument.
                        SyncService.AddSyncTask(new SyncTask(SyncTask.ST_REQUEST_BEFUND, actionParam as int?));
                        return true;
                    case UnitTypeDefs.SRV_SQLCOMMAND:
                        // A parameter that is not a string becomes a null task argument.
                        SyncService.AddSyncTask(new SyncTask(SyncTask.ST_EXECUTESQL, actionParam as string));
                        return true;
                    case UnitTypeDefs.SRV_SYNC:
                    case UnitTypeDefs.SRV_MESSAGETOSYNC:
                    case UnitTypeDefs.CTRL_MESSAGE_TO_SYNC:
                        if (actionParam != null)
                        {
                            // The (int) casts throw when the parameter is not an int; the catch
                            // below logs this as fatal and the method returns false.
                            if ((int) actionParam == UnitTypeDefs.SRV_CANCEL)
                            {
                                SyncService.Stop();
                                return true;
                            }

                            // A database request is queued unless in demo mode, then control falls
                            // through to start the sync.
                            if ((int) actionParam == UnitTypeDefs.SRV_REQUESTDB)
                            {
                                if (!IsInDemo)
                                {
                                    SyncService.AddSyncTask(new SyncTask(SyncTask.ST_REQUESTDATABASE));
                                }
                            }

                            // The start flag is true only when the parameter equals
                            // SRV_SYNC_MANUELL.
                            SyncService.Start((int) actionParam == UnitTypeDefs.SRV_SYNC_MANUELL);
                        }
                        else
                        {
                            // With no parameter, a non-manual sync is started.
                            SyncService.Start(false);
                        }

                        return true;
                }
            }
            catch (Exception exception)
            {
                ErrorCollector logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(exception, DalnoNor.MessageStatus.Fatal, null);
            }
            
            return false;
        }
    }
}
