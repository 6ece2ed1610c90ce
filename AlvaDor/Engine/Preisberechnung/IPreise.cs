/*
 * Declares the pricing contract: IPreise exposes the calculated work lines, order records and net
 * and gross totals, and IPreisberechnung adds calculating for an object, its services, a month and
 * a cash flag, writing the order inside a data transaction, creating an order for a month range,
 * and looking up a tariff price by tariff number and price class. Kehrart names the ways a month's
 * work is billed.
 */
using System.Collections.Generic;
using QuaneNo.Records;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Preisberechnung
{
    public interface IPreisberechnung: IPreise
    {
        void Calculate(IRecObjektPreis objekt, IList<RecordLeistung> leistungen, short monat, bool barzahlung);
        bool SchreibeAuftrag(IDataTransaction trans, int? terminId, int? erledigtId, string belegNr, double? barBetrag, double rabatt);
        RecAuftrag CreateNewAuftrag(IRecObjektPreis objekt, short vonMonat, short bisMonat);
        RecordTarifPreis GetPreis(IDataTransaction trans, string tarifNr, int preisklasse);
    }

    public interface IPreise
    {
        RecordList<RecordArbeit> Arbeiten { get; }
        RecordList<RecAuftrag> Auftrag { get; }
        double Netto { get; }
        double Brutto { get; }
    }

    public enum Kehrart
    {
        Nix = 0,
        Kehren = 1,
        Sonderarbeit = 2,
        KehrenUndSonderarbeit = 3,
        Objektgebuehr = 4,
        Gratis = 5,
        // verweigerte Kehrung: nicht verrechnet, verrechnet aber nicht in der Rechnung, ohne Objektgebühr
        VerweigerungNichtVerrechnet = 6,
        VerweigerungVerrechnetNichtInRechnung = 7,
        VerweigerungKeineObjektgebuehr = 8
    }
}
