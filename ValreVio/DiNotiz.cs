using System;
using MeldaVex.DBConnection;

namespace ValreVio
{
/// <summary>
/// Notiz ist der vor Ort eingegebene Text. Der Kunden Geändert wird mit (M) markiert
/// </summary>
    public class DiNotiz : DiId
    {
        /// <summary>
        /// Aktueller Datensatz auf den sich Notiz bezieht
        /// </summary>
        [DbProperty()]
        public int? Datensatz  { get; set; }

        /// <summary>
        /// Textzeile zum Anzeigen
        /// </summary>
        [DbProperty()]
        public string Inhalt  { get; set; }

        /// <summary>
        /// Bild
        /// </summary>
        [DbProperty()]
        public byte[] Bild  { get; set; }

        /// <summary>
        /// Tabelle
        /// </summary>
        [DbProperty()]
        public int? Tabelle  { get; set; }

        /// <summary>
        /// Beschreibung der NotizTabelle, Name
        /// </summary>
        [DbProperty()]
        public string Objekt  { get; set; }

        /// <summary>
        /// ENotiz presets this to DateTime.Now, which is local time, when the note is constructed.
        /// A load replaces it with the stored value.
        /// </summary>
        [DbProperty()]
        public DateTime? Erstelldatum  { get; set; }

        /// <summary>
        /// Datum für Warnung
        /// </summary>
        [DbProperty()]
        public DateTime? Warndatum  { get; set; }

        /// <summary>
        /// Integer code that ENotiz presets to 0. It is read under TYP with ReadIntValue.
        /// </summary>
        [DbProperty()]
        public int? Typ  { get; set; }

        /// <summary>
        /// Notiz quittiert
        /// </summary>
        [DbProperty(DataBaseTypes.Informix)]
        public bool Quittiert  { get; set; }

        /// <summary>
        /// zuständige Person, sei es der Name des Mitarbeiters oder der Mitarbeiter sowie Textzusatz
        /// </summary>
        [DbProperty()]
        public string Zustaendig  { get; set; }

        /// <summary>
        /// Letzter Änderungsdatensatz
        /// </summary>
        [DbProperty()]
        public int? Lastchangeid  { get; set; }

        /// <summary>
        /// KundenID/BereichsID
        /// </summary>
        [DbProperty()]
        public string Mobile  { get; set; }
    }
}
