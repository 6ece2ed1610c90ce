using System.Net;
using LorleVel;
using QuaneNo.Records.Anlage.MessungHandler;

namespace AlvaDor.Views
{
    /// <summary>
    /// Messgerät von ecom: wie bei MRU4U wird die ecom-App über eine Uri mit dem Messauftrag (SingleStart) gestartet;
    /// sie gibt die Messdaten (ZIV-XML, URL-kodiert) in der Uri ihres Ergebnisses zurück (Request 707)
    /// </summary>
    public class EcomMessgeraeteAppHelper : MessgeraeteAppHelper
    {
        public EcomMessgeraeteAppHelper(ActivityBase act) : base(act)
        {
            // The uri is built once, when the helper is created. URL encoding keeps the job text a
            // single path segment of the ecom scheme.
            uri = "ecomrequest://ecom/" + WebUtility.UrlEncode(GetSingleStartText());
        }

        public override void SwitchTo()
        {
            // Installs the ecom parser before the launch, so the data that comes back under
            // request 707 is read in ecom format.
            messAct.Dmm.DatenMessungen = new EcomDatenMessungen(messAct.Dmm.Messung!);
            // Request code 707 is the one ActTabViewMessung.OnActivityResult waits for.
            Act.Ctrl.StartForResult(Act, Act, UnitTypeDefs.START_MRU4U, 707, null, uri);
        }

        public override bool CheckApp()
        {
            AppProvided = Act.Ctrl.CheckIntent(Act, UnitTypeDefs.START_ECOM, uri) == 1;
            return AppProvided;
        }
    }
}
