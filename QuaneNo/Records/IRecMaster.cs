/*
 * Contract for a record that combines IRecBase and IRec with keys (Id, Objekt, Kunde, Jahr),
 * Monat, two status strings and nullable dates: Letztekehrung, Kehrdatum and seven numbered
 * Letztertermin slots. Id, Kunde, Jahr, TerminId, Parteiid and IstSubTermin are read-only;
 * SetManuellFaellig takes a nullable int.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    public interface IRecMaster : IRecBase, IRec
    {
        int? Id { get; }
        string Objekt { get; set; }
        string Kunde { get; }
        short? Jahr { get; }
        short Monat { get; set; }
        string Arbeitsstatus { get; set; }
        string Terminstatus { get; set; }
        DateTime? Letztekehrung { get; set; }
        DateTime? Letztertermin1 { get; set; }
        DateTime? Letztertermin2 { get; set; }
        DateTime? Letztertermin3 { get; set; }
        DateTime? Letztertermin4 { get; set; }
        DateTime? Letztertermin5 { get; set; }
        DateTime? Letztertermin6 { get; set; }
        DateTime? Letztertermin7 { get; set; }
        DateTime? Kehrdatum { get; set; }
        int? TerminId { get; }
        int? Parteiid { get; }
        int? Statusid { get; set; }
        bool IstSubTermin { get; }

        void SetManuellFaellig(int? o);


    }
}
