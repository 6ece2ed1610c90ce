/*
 * Mobile base controller whose exception handling records every exception it receives in the
 * shared error collector with error status.
 */
using System;
using BraneRa;
using LorleVel;
using MeldaVex.DBLoader;

namespace JALVORO.Controller
{
    public class ControllerMobileBase : DbController
    {
        public ControllerMobileBase(IDbPlattformAdapter pfAdapter, ViewGeneratorBase viewGen)
            : base(pfAdapter, viewGen)
        {
        }

        protected override bool InternalHandleException(Exception exception)
        {
            ErrorCollector logger = SingletonProvider<ErrorCollector>.Instance;
            logger.Add(exception, DalnoNor.MessageStatus.Error, null);
            // Returns false after logging, reporting to the base controller that the exception was
            // not handled here.
            return false;
        }
    }
}
