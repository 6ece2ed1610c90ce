/*
 * Resolves data modules by name for the mobile controller: CreateDataModul maps each known name to
 * a new engine or PDF module bound to the shared DbController, and passes any other name on to
 * MobileDataProviderBase.
 */
using MeldaVex;
using LorleVel;
using MeldaVex.DBLoader;

namespace JALVORO.Controller
{
    public class MobileDataProvider : MobileDataProviderBase
    {
        public MobileDataProvider(DbController controller) : base(controller) { }

        /// <summary>
        /// Names match exactly and case-sensitively; a name listed here and also in the base
        /// switch, such as DataDetailBefund, is always served by this method.
        /// </summary>
        public override IDataModul CreateDataModul(string moduleName)
        {
            switch (moduleName)
            {
                case "DataPreisberechnung":
                    return new AlvaDor.Engine.Preisberechnung.DataPreisberechnung(base.Controller);
                case "FormularSelector":
                    return new PDF.Engine.FormularSelector(base.Controller);
                case "DataDetailBefund":
                    return new AlvaDor.Engine.DataDetailBefund(base.Controller);
                case "SelectorDataObjekt":
                    return new PDF.Engine.DataModuls.SelectorDataObjekt(base.Controller);
                case "ParserDataObjekt":
                    return new PDF.Engine.DataModuls.ParserDataObjekt(base.Controller);
                case "DataParserVorlagen":
                    return new AlvaDor.Engine.DataParserVorlagen(base.Controller);
                case "DataModulMessungen":
                    // Builds nothing new: it fetches the module registered as DataModul and
                    // returns its DtAnlage, and the cast throws if that module is not an
                    // AlvaDor.Engine.DataModul.
                    return ((AlvaDor.Engine.DataModul)GetDataModul("DataModul")).DmObjekt.DtAnlage;
                case "DataFrmLauncher":
                    return new AlvaDor.Engine.DataFrmLauncher(this.Controller);
                case "FormDataPreserver":
                    // Only module here created without the controller.
                    return new PDF.Parser.Parser.FormDataPreserver();
                case "DataModulPdf":
                    return new PDF.Engine.DataModulPdf(base.Controller);
                case "DataModulFormular":
                    return new PDF.Engine.DataModulFormular(base.Controller);

                default:
                    return base.CreateDataModul(moduleName);
            }
        }
    }
}
