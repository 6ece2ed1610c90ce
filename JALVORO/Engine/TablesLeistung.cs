/*
 * Adjusts the inherited table descriptions for non-mobile databases. When the DbInfo flag is
 * false, the constructor rewrites the LEISTUNG entry's select, condition and filter; otherwise the
 * base descriptions stay as they are.
 */
using AlvaDor.Engine.Tables;
using MeldaVex.DBConnection;

namespace JALVORO.Engine
{
    public class TablesLeistung : TablesLeistungLegacy
    {
        public TablesLeistung(DbInfo dbVersion)
        {
            if(!dbVersion.Mobile)
            {
                ChangeToBeldadex();
            }
        }
        private void  ChangeToBeldadex()
        {
            foreach(TableDescription td in base.Items)
            {
                // The match is exact and case-sensitive, and the loop does not stop early, so
                // every entry named LEISTUNG is rewritten.
                if(td.Name.Equals("LEISTUNG"))
                {
                    td.SqlSelect = @"SELECT L.KBID ID, L.Objekt, L.Kunde, L.Tarif, L.KehrungPlan, L.Kehrung, L.Kehrinfo, L.ParteiID, L.Zuschlag, L.GebZuschlag, L.Pauschale,
                                    L.Bezeichnung, L.Text, L.Rechnungstext, L.Erschwernis, L.Brennstoff, L.Lfdnr, L.Rauchfang, L.Feuerstaette,
                                    L.Stk, L.GM, L.Jahresmodus, L.JahrNext, L.Plantag, L.Kehrtag, L.Letztekehrung,
                                    T.MobilePflicht, T.Kategorie, T.NameKehrbuch, T.Termintyp, T.Kehrlistendruck
                             FROM VW_Leistung L
                             JOIN Tarif T ON L.Tarif=T.TarifNr";
                    // Callers must supply values for both @Objekt and @Jahr.
                    td.SqlCondition = "WHERE L.Objekt=@Objekt AND L.Jahr=@Jahr";
                    // Registers a filter under the key AKTIVIERT that limits rows to
                    // L.Aktiviert='J'.
                    td.Filter.Add("AKTIVIERT", "L.Aktiviert='J'");
                }
            }
        }
    }
}
