/*
 * Completed appointment record with date, year, task reference and three signatures held as byte
 * arrays.
 */
using System;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Erledigter Termin mit den Unterschriften
    /// </summary>
    public interface IRecTerminErledigt : IRecId, IRecBase
    {
        DateTime? Datum { get; set; }
        short? Jahr { get; set; }
        int? Aufgabenid { get; set; }
        byte[] Unterschrift { get; set; }
        byte[] Unterschrift2 { get; set; }
        byte[] Unterschrift3 { get; set; }
    }
}
