/*
 * Data item with five DbProperty string columns beside the Id from DiId; EKesafanghersteller wraps
 * it and builds its display text from Kurzbezeichnung and Name.
 */
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Enthaelt Fanghersteller für KESA-Anbindung</summary>
    public class DiKesafanghersteller : DiId
    {
        [DbProperty]
        public string Kurzbezeichnung { get; set; }

        [DbProperty]
        public string Name { get; set; }

        [DbProperty]
        public string Name2 { get; set; }

        [DbProperty]
        public string Strasse { get; set; }

        [DbProperty]
        public string Plzort { get; set; }
    }
}
