/*
 * Supplies a fixed lookup of defect status entries as RecordKennung records, pairing ids 0 through
 * 6 with German labels in ascending order.
 */
using System.Collections.Generic;
using MeldaVex.DBLoader;

namespace EvmeTia
{
    public class MDConstants
    {
        public static List<RecordKennung> GetMangelStatusList()
        {
            // A new list is built on every call, so a caller may change or reorder its copy
            // without affecting later callers.
            return new List<RecordKennung>
            {
                new RecordKennung {Id = 0, Name = "Mangelhinweis"},
                new RecordKennung {Id = 1, Name = "Aufgenommen"},
                new RecordKennung {Id = 2, Name = "Kontrolle negativ"},
                new RecordKennung {Id = 3, Name = "Meldung an Kunden"},
                new RecordKennung {Id = 4, Name = "Meldung an Gemeinde"},
                new RecordKennung {Id = 5, Name = "Behebung vom Kunden gemeldet"},
                new RecordKennung {Id = 6, Name = "Behoben"}
            };
        }
    }
}
