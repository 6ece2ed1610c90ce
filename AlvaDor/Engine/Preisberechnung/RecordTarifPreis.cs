/*
 * Exposes the parts of one tariff price row as typed sub-records. As the base class registers each
 * sub-record, the override keeps it when both name and type match: TARIF and OBJEKTTARIF as
 * ETarif, and TARIFPREIS and OBJEKTTARIFPREIS as ETarifpreis. These names must equal the sub-table
 * names in TableFactoryPreisberechnung exactly.
 */
using QuaneNo.Base;
using ValreVio;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Preisberechnung
{

    public class RecordTarifPreis : RecordBase
    {
        public ETarif Tarif { get; private set; }
        public ETarif ObjektTarif { get; private set; }
        public ETarifpreis Preis { get; private set; }
        public ETarifpreis ObjektTarifPreis { get; private set; }
        public EKontoname Kontoname { get; private set; }

        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            base.RegisterSubRecord(name, subRec);
            if (subRec is ETarif && name.Equals("TARIF"))
                Tarif = subRec as ETarif;
            if (subRec is ETarifpreis && name.Equals("TARIFPREIS"))
                Preis = subRec as ETarifpreis;
            if (subRec is ETarif && name.Equals("OBJEKTTARIF"))
                ObjektTarif = subRec as ETarif;
            if (subRec is ETarifpreis && name.Equals("OBJEKTTARIFPREIS"))
                ObjektTarifPreis = subRec as ETarifpreis;
            // This one is matched by type alone, so a later EKontoname replaces an earlier one.
            if (subRec is EKontoname)
                Kontoname = subRec as EKontoname;
        }
    }
}
