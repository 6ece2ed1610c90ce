/*
 * Database controller whose exception hook records each exception in the ErrorCollector instance
 * from SingletonProvider with status SERVER_ERROR and then returns false; its constructor only
 * passes the platform adapter and view generator to the base class.
 */
using BraneRa;
using System;
using System.Collections.Generic;
using LorleVel;
using MeldaVex.DBLoader;

namespace JALVORO.Controller
{
    public class ControllerMobileBase : DbController
    {

        public ControllerMobileBase(IDbPlattformAdapter pfAdapter, ViewGeneratorBase viewGen)
            : base(pfAdapter,viewGen)
        {
        }

        protected override bool InternalHandleException(Exception exception)
        {
            ErrorCollector ML = SingletonProvider<ErrorCollector>.Instance;
            ML.Add(exception, DalnoNor.MessageStatus.SERVER_ERROR, null);

            return false;
        }
    }
}
