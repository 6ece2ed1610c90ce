/*
 * Combines eight inherited interfaces with the editable fields of a Termin record, such as Objekt,
 * Faelligbis, Mitarbeiter, Periode, Fixtermin and Lfdnr. Tarif is the only member declared here
 * without a setter.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    public interface IRecTermin : IRecTe, IRecObjekt, IRecId, IRecBase, IRec, ISelectable, ITermin, IHasPartei
    {
        string Objekt { get; set; }
        DateTime? Faelligbis { get; set; }
        string Mitarbeiter { get; set; }
        string Bezeichnung { get; set; }
        string TextTermintyp { get; set; }
        string Text { get; set; }
        string Formular { get; set; }
        string Referenz { get; set; }
        short? Periode { get; set; }
        bool Fixtermin { get; set; }
        DateTime? Letztedurchfuehrung { get; set; }
        int? Statusid { get; set; }
        string Tarif { get; }
        string Name1 { get; set; }
        short? Lfdnr { get; set; }
    }
}
