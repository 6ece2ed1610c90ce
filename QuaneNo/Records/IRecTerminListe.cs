/*
 * Declares a record contract with one nullable, settable date.
 */
using System;

namespace QuaneNo.Records
{
    /// <summary>
    /// A null Datum means no date is set.
    /// </summary>
    public interface IRecTerminListe
    {
        /// <summary>
        /// Datum
        /// </summary>
        DateTime? Datum { get; set; }
    }
}
