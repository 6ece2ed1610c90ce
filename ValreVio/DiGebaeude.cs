/*
 * Data item for a Gebaeude row: two DbProperty strings beside the Id from DiId.
 */
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Beinhaltet alle Gebaeude.</summary>
    public class DiGebaeude : DiId
    {
        [DbProperty]
        public string Objektnr { get; set; }

        [DbProperty]
        public string Bezeichnung { get; set; }
    }
}
