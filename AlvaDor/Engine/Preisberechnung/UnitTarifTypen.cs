namespace AlvaDor.Engine.Preisberechnung
{
    public class UnitTarifTypen
    {
        #region Konstanten
        /// <summary>
        /// Tariff type codes run without gaps from 0 to 26, and a new type takes the next free
        /// number. These are codes, not positions: changing a value changes which type a stored
        /// number stands for.
        /// </summary>
        public const int TTYP_NORMALPREIS = 0;
        public const int TTYP_JAHRESGEBUEHR = 1; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet
        public const int TTYP_STUECKPREIS = 2; // Per pice
        public const int TTYP_OBJEKTPAUSCHALE = 3; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet
        public const int TTYP_PAUSCHALE = 4; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet
        public const int TTYP_EXTRA = 5; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet
        public const int TTYP_STAFFEL = 6;
        public const int TTYP_NORMAL_K = 7;
        public const int TTYP_JAHRESGRUNDGEBUEHR = 8; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet
        public const int TTYP_FANGSTK = 9;
        public const int TTYP_ANLAGESTK = 10; 
        public const int TTYP_AUSBRENNEN = 11;
        public const int TTYP_JAHRESGEBUEHR_NO = 12; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet ->separate jg für vollständig o. tlw. erwiesene pflicht
        public const int TTYP_HAUPTUEBERPRUEFUNG = 13;
        public const int TTYP_TARIF_NO = 14; // Mit Aufteilung in Lohn und Material
        public const int TTYP_TARIF_TIROL = 15;
        public const int TTYP_BEARBEITUNGSGEB_EXTRA = 16;
        public const int TTYP_OBJEKTGEB_OO = 17; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet
        public const int TTYP_GRUNDGEB_NO = 18; // wird nicht im Bereich Tarif benutzt, ist Special type, wird zusätzlich in Preisberechnung verrechnet
        public const int TTYP_NORMAL_NO = 19;
        public const int TTYP_FANG_TIROL = 20;
        public const int TTYP_OBJEKTGEB_BGLD = 21; // Spezialfall für obj.geb-Ermittlung von TtypID 3 wegen mehreren OG/DG
        public const int TTYP_STUNDENSATZ = 22;
        public const int TTYP_NACHVERRECHNUNG = 23;
        public const int TTYP_OOE = 24;
        public const int TTYP_FANG_KAERNTEN = 25;
        public const int TTYP_SBG_2019=26;

        /// <summary>
        /// Invoice text codes. In the combined ones the name gives the order of the two texts, so 6
        /// and 7 hold the same texts in opposite order, as do 1 and 8 with their partners.
        /// </summary>
        public const int RECHTEXTTYP_NORMAL = 0;
        public const int RECHTEXTTYP_LBEZEICHNUNG = 1; //Bezeichnung auf Rechnung
        public const int RECHTEXTTYP_LRECHNUNGSTEXT = 2; // Rechnungstext auf Rechnung
        public const int RECHTEXTTYP_TNAME = 3; // Name am Tarif
        public const int RECHTEXTTYP_TNAMERECH = 4; // Rechnungsname am Tarif
        public const int RECHTEXTTYP_TGESETZ = 5; // Gesetzestext am Tarif
        public const int RECHTEXTTYP_TGESETZ_LBEZEICHNUNG = 6; // Gesetzestext am Tarif+Bezeichnung auf Rechnung
        public const int RECHTEXTTYP_LBEZEICHNUNG_TGESETZ = 7; // Bezeichnung auf Rechnung+Gesetzestext am Tarif
        public const int RECHTEXTTYP_LBEZEICHNUNG_TNAMERECH = 8; //Bezeichnung auf Rechnung+Rechnungsname am Tarif
        public const int RECHTEXTTYP_LBEZEICHNUNG_LTEXT = 9; //Bezeichnung auf Rechnung+Langtext (Detailtext)

        public const int TERMINTYP_KEHRUNG = 1;
        /// <summary>
        /// The OPTNAM_ values are option keys, not display text; the comments describe what the
        /// option holds.
        /// </summary>
        public const string OPTNAM_MINDESTGEB = "BEZMINDESTGEB"; // Gebührenbezeichnung auf Rechnung für Mindestgebühr
        public const string OPTNAM_OBJEKTGEB = "BEZOBJEKTGEB"; // Gebührenbezeichnung auf Rechnung für Objektgebühr
        public const string OPTNAM_BRUTTO = "BRUTTO"; // Brutto- oder Netto-Rechnung
        public const string OPTNAM_VERWEIGERT_OBJEKTGEBUEHR = "CALC_VERWOBJ"; // Objektgebühr bei verweigerter Kehrung -> 1-Obj., 2-OG+DG, 0-keine Objektgeb.(default)
        /// <summary>
        /// The stored value is a percentage, so the default 70 means 70 percent.
        /// </summary>
        public const string OPTNAM_VERWEIGERT_VOLL = "CALC_VERWEIGERUNG"; // Prozentanteil bei verweigerter Kehrung, default 70
        public const string OPTNAM_TIROL_GELB_ALS_VORGESEHENE_KEHRUNG = "PLANKEHRUNG_TIROL";
        public const string OPTNAM_ROBJGEBVOLL = "R_OBJGEBVOLL"; 
        public const string OPTNAM_PAUSCHALE = "BEZPAUSCHALE"; // Gebührenbezeichnung auf Rechnung für Objektpauschale
        public const string OPTNAM_TXTAUSBRENNEN = "RD_TXTAUSBRENNEN"; // Text auf erweiterte Rechnung für Nachricht, ob Produkte mit 1g ausgebrannt wird
        public const string OPTNAM_LEISTBEZ_TARIF="LEISTBEZ_TARIF"; // Gebührenbezeichnung auf Rechnung für leistung ohne Bzg Preisermittlunge
        /// <summary>
        /// Holds a count of decimal places, e.g. 2 keeps whole cents.
        /// </summary>
        public const string OPTNAM_RUNDEN="SUMME_RUNDEN"; // Rechnungssumme auf angegebene Dezimalstellen runden, zB 2
        public const string OPTNAM_TXTRUNDEN="TXT_RUNDUNG"; // Rechnungstext Rundung, zB 'Rundung auf volle 10 Cent'
        /// <summary>
        /// These three are account numbers, not amounts.
        /// </summary>
        public const int DEFAULT_SALDOKONTO = 140;
        public const int DEFAULT_KASSAKONTO = 153; // aus Statistik
        public const int DEFAULT_ERLOESKONTO = 150; // aus Statistik
        /// <summary>
        /// A whole percentage: 20 means 20 percent, so a net 100 carries 20 VAT.
        /// </summary>
        public const int DEFAULT_UST = 20;
        public const int DEFAULT_ERTRAGSGRUPPE_KEHRGEBUEHR = 300001;
        #endregion
    }
}
