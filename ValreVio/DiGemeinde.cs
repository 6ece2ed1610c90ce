/*
 * Data item for a Gemeinde row: three nullable int columns and one string column, each marked
 * DbProperty, beside the Id from DiId.
 */
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Beinhaltet alle Gemeinden.</summary>
    public class DiGemeinde : DiId
    {
        [DbProperty]
        public System.Nullable<int> Nr { get; set; }

        [DbProperty]
        public string Gemeinde { get; set; }

        [DbProperty]
        public System.Nullable<int> Person { get; set; }

        [DbProperty]
        public System.Nullable<int> Lastchangeid { get; set; }
    }
}
