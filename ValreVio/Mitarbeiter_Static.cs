/*
 * Declares DiMitarbeiter, a data item with one DbProperty-marked auto-property per stored column;
 * no record class or logic is defined here.
 */
using System;
using MeldaVex.DBConnection;


namespace ValreVio {
    public class DiMitarbeiter : DiId {
        [DbProperty()]
        public string Bezeichnung { get; set; }

        [DbProperty()]
        public int? Person { get; set; }

        [DbProperty()]
        public DateTime? Gebdatum { get; set; }

        [DbProperty()]
        public short? Soznr { get; set; }

        [DbProperty()]
        public DateTime? Einstelldatum { get; set; }

        [DbProperty()]
        public int? Anstellungstyp { get; set; }

        [DbProperty()]
        public short? Wochenstunden { get; set; }

        [DbProperty()]
        public double? Gehalt { get; set; }

        [DbProperty()]
        public int? Pruefer { get; set; }

        [DbProperty()]
        public int? Erloeskonto { get; set; }

        [DbProperty()]
        public int? Kassakonto { get; set; }

        [DbProperty()]
        public int? Lastchangeid { get; set; }

        [DbProperty()]
        public int? Farbe { get; set; }

        /// <summary>
        /// Aktiv is the only non-nullable member and the only one passing DataBaseTypes.Oracle. It
        /// therefore defaults to false, while the other members default to null.
        /// </summary>
        [DbProperty(DataBaseTypes.Oracle)]
        public bool Aktiv { get; set; }

        [DbProperty()]
        public int? Personhistoryid { get; set; }

    }
}
