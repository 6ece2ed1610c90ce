/*
 * Supplies the base name-to-module mapping for the mobile provider: CreateDataModul builds one of
 * five engine data modules around the inherited DbController, chosen by exact module name.
 */
using MeldaVex;
using LorleVel;
using MeldaVex.DBLoader;


namespace JALVORO.Controller
{
    public class MobileDataProviderBase : DataModulProviderBase
    {
        public MobileDataProviderBase(DbController controller) : base(controller) { }

        public override IDataModul CreateDataModul(string moduleName)
        {
            switch (moduleName)
            {
                case "DataModulObjekt":
                    return new AlvaDor.Engine.DataModulObjekt(base.Controller);
                case "DataModul":
                    return new AlvaDor.Engine.DataModul(base.Controller);
                case "Optionen":
                    return new DataModulOptionen(this.Controller);
                case "Erschwernisse":
                    return new AlvaDor.Engine.DataModulErschwernis(this.Controller);
                case "DataDetailBefund":
                    return new AlvaDor.Engine.DataDetailBefund(base.Controller);
                // Unknown names yield null rather than an exception, so the derived provider also
                // returns null for any name that neither switch lists.
                default:
                    return null;
            }

        }

    }
}
