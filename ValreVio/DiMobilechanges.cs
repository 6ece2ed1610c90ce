using System;
using MeldaVex.DBConnection;

namespace ValreVio
{
/// <summary>
/// Änderungen, die auf Mobile-DB angewendet werden müssen
/// </summary>
    public class DiMobilechanges : DiId
    {
        /// <summary>
        /// Referenzid
        /// </summary>
        [DbProperty()]
        public int? Referenzid  { get; set; }

        /// <summary>
        /// Beschreibung Bsp. Objekt
        /// </summary>
        [DbProperty()]
        public string Objekt  { get; set; }

        /// <summary>
        /// Tabellen-Kennzeichnung
        /// </summary>
        [DbProperty()]
        public short? Tabid  { get; set; }

        /// <summary>
        /// Zeitpunkt der geplanten Verarbeitung
        /// </summary>
        [DbProperty()]
        public DateTime? Datum  { get; set; }

        /// <summary>
        /// Status zur Verarbeitung
        /// </summary>
        [DbProperty()]
        public short? State  { get; set; }

        /// <summary>
        /// Meldung zum Fehler
        /// </summary>
        [DbProperty()]
        public string Msg  { get; set; }

        /// <summary>
        /// Bezug zum Idrange, der verwendet wird
        /// </summary>
        [DbProperty()]
        public short? Idrange  { get; set; }

        /// <summary>
        /// Änderung quittiert
        /// </summary>
        [DbProperty(DataBaseTypes.Informix)]
        public bool Quittiert  { get; set; }
    }
}
