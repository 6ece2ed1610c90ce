using System;
using MeldaVex.DBConnection;

namespace ValreVio
{
/// <summary>
/// Bestand an Mitarbeitern, wie Pfleger, Pflegehelfer, Angestellte
/// </summary>
    public partial class DiMitarbeiter : DiId
    {
        /// <summary>
        /// Bezeichnung
        /// </summary>
        [DbProperty()]
        public string Bezeichnung  { get; set; }

        /// <summary>
        /// Ist der Mitarbeiter mit einer Person verknüft?
        /// </summary>
        [DbProperty()]
        public int? Person  { get; set; }

        /// <summary>
        /// Geburtsdatum des Mitarbeiters
        /// </summary>
        [DbProperty()]
        public DateTime? Gebdatum  { get; set; }

        /// <summary>
        /// Sozialversicherungsnummer
        /// </summary>
        [DbProperty()]
        public short? Soznr  { get; set; }

        /// <summary>
        /// Einstellungsdatum
        /// </summary>
        [DbProperty()]
        public DateTime? Einstelldatum  { get; set; }

        /// <summary>
        /// 0 voll- oder 1 teilzeitbeschäftigt
        /// </summary>
        [DbProperty()]
        public int? Anstellungstyp  { get; set; }

        /// <summary>
        /// Wochenstunden
        /// </summary>
        [DbProperty()]
        public short? Wochenstunden  { get; set; }

        /// <summary>
        /// Monatsgehalt
        /// </summary>
        [DbProperty()]
        public double? Gehalt  { get; set; }

        /// <summary>
        /// Ist Mitarbeiter als Prüfer bekannt?
        /// </summary>
        [DbProperty()]
        public int? Pruefer  { get; set; }

        /// <summary>
        /// ans Konto
        /// </summary>
        [DbProperty()]
        public int? Erloeskonto  { get; set; }

        /// <summary>
        /// an Kassenkonto
        /// </summary>
        [DbProperty()]
        public int? Kassakonto  { get; set; }

        /// <summary>
        /// Letzter Änderungsdatensatz
        /// </summary>
        [DbProperty()]
        public int? Lastchangeid  { get; set; }

        /// <summary>
        /// Nullable int column with no description of its own. EMitarbeiter's constructor does not
        /// preset it, so a new employee keeps null here until a value is assigned or loaded.
        /// EMitarbeiter's value check has no case for it and hands it to the base check.
        /// </summary>
        [DbProperty()]
        public int? Farbe  { get; set; }

        /// <summary>
        /// Ist der Mitarbeiter noch im Dienst?
        /// </summary>
        [DbProperty()]
        public bool Aktiv  { get; set; }

        /// <summary>
        /// Id des PersonhistoryDatensatzes
        /// </summary>
        [DbProperty()]
        public int? Personhistoryid  { get; set; }
    }
}
