/*
 * Plain data holder for one address row: every property carries the DbProperty attribute, and the
 * Id comes from the DiId base; the class adds no behaviour.
 */
using System;

using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public class DiAdresse : DiId
    {
        [DbProperty]
        public String Strasse { get; set; }
        [DbProperty]
        public Int32? Ort { get; set; }
        [DbProperty]
        public String Gebiet { get; set; }
        [DbProperty]
        public Int32? Lastchangeid { get; set; }
        [DbProperty]
        public Int32? Gemeindenr { get; set; }
        [DbProperty]
        public Int32? Strassenkennziffer { get; set; }
    }
}
