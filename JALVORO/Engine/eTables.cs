/*
 * Numbers the tables whose changes are logged in LOG_TABLES and CHANGES. The first group is used
 * by the sync code, and the second lists tables the office keeps but the device does not.
 */
namespace JALVORO.Engine
{
    /// <summary>
    /// Tabellen-Ids der Änderungsprotokolle (LOG_TABLES.TABID, CHANGES.TABID). Die Tabellenbeschreibungen des Geräts
    /// führen manche Tabellen als 1000 + Id (FEUERSTAETTE 1023, NOTIZ 1047, TERMIN 1073, ...).
    /// </summary>
    public enum eTables
    {
        /// <summary>
        /// The numbers are not contiguous. Each one is the TABID stored with a change, so altering
        /// a value would route logged changes to the wrong table. TableBefund changes are held back
        /// with the Licence mode when PdfBefunde is not licensed.
        /// </summary>
        TableBefund = 13,
        TableFeuerstaette = 23,
        TableMaengel = 41,
        TableNotiz = 47,
        TableObjekt = 48,
        /// <summary>
        /// On a mobile device, changes to this table go to SQLCommanderObjektJahr and update the
        /// OBJEKT row instead.
        /// </summary>
        TableObjektJahr = 50,
        TableOrt = 54,
        TablePartei = 56,
        TablePool2 = 60,
        TableRAUCHF = 62,
        TableTarif = 71,
        TableTermine = 73,
        TableTerlist = 74,
        TableTermineArchiv = 103,
        TableTerlistArchiv = 104,
        TablePlanleistung = 202,

        // Tabellen des Büros, die das Gerät nicht führt
        TableBezirk = 3,
        TableBild = 4,
        TableBankdaten = 5,
        TableArchid = 6,
        TableBrennerart = 7,
        TableEintrag = 8,
        TableGebaeude = 9,
        TableKA = 10,
        TableLieferant = 11,
        TableMangelBefund = 14,
        TableMitarbeiter = 15,
        TableOptions = 17,
        TablePool = 18,
        TableMandant = 19,
        TableKesselhersteller = 20,
        TablePlankehrungsliste = 25,
        TablePplux = 26,
        TableRoute = 27,
        TableRoutenplan = 28,
        TableTkdatum = 29,
        TableVersionCheck = 31,
        TableHkpool = 32,
        TableBesitzer = 33,
        TableBesitzer2 = 35,
        TableOrddetail = 36,
        TableVorschlagKehrung = 37,
        TableSync = 38,
        TableUserdevice = 39,
        TableOrddetailTransfer = 40,
        TableObjektTransfer = 42,
        TableStaatsorgan = 43
    }
}
