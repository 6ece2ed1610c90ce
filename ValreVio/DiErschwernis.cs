/*
 * Holds the five values of one record as plain auto-properties on DiId, each marked DbProperty;
 * the nullable numbers stay null until set.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public class DiErschwernis : DiId
    {
        #region DataProperties

        [DbProperty]
        public string Kennung { get; set; }

        [DbProperty]
        public string Text { get; set; }

        [DbProperty]
        public double? Betrag { get; set; }

        [DbProperty]
        public float? Zuschlag { get; set; }

        [DbProperty]
        public int? Lastchangeid { get; set; }

        #endregion
    }
}
