/*
 * Picks the limit handler for a boiler from dbInfo.Land. Each listed number creates a fresh
 * handler around eRec, and every other value gets the base EmissionGrenzHandler.
 */
using MeldaVex.DBConnection;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public static class FactoryLand
    {
        public static EmissionGrenzHandler GetEmissionGrenzHandler(IKessel eRec, DbInfo dbInfo)
        {
            switch (dbInfo.Land)
            {
                case 1:
                    return new EmissionGrenzHandlerNoe(eRec);
                case 7:
                    return new EmissionGrenzHandlerStmk(eRec);
                case 2:
                    return new EmissionGrenzHandlerOoe(eRec);
                case 6:
                    return new EmissionGrenzHandlerBgld(eRec);
                case 3:
                    return new EmissionGrenzHandlerSbg(eRec);
                // Land 10 reuses the Sbg rules, the same as Land 3.
                case 10:
                    return new EmissionGrenzHandlerSbg(eRec);
            }
            // Reached for any Land value not listed, including new ones, which then get the base
            // rules.
            return new EmissionGrenzHandler(eRec);
        }
    }
}
