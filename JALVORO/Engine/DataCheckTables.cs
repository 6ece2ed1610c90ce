/*
 * Provides fixed lookups keyed by table id for the data check engine. GetChainedTables turns a
 * Planleistung record that carries the insert bit into a one-entry TableCollection whose
 * parameterised SELECT reads further columns of that row; every other record yields null. HasBlobs
 * answers by exclusion: a fixed set of ids reports false and every other id reports true.
 * GetTableFields maps a table id and database version to a column name list, switching several
 * lists at version 10300 and returning null where no list applies. The three methods share no
 * state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace JALVORO.Engine
{
    public static class DataCheckTables
    {
        ///<summary>Sendet von der Tabelle abhängig weitere Felder zur Verarbeitung mit.</summary>
        public static TableCollection GetChainedTables(RecordChange record)
        {
            // State is treated as a bit set: masking with the Insert value and comparing against
            // it is true whenever the insert bit is present, even if other bits are set too. The
            // table id is compared with the Planleistung enum value converted to Int16.
            if (record.Tabid == Convert.ToInt16(eTables.TablePlanleistung) &&
               ((record.State & (int)SqlState.Insert) == (int)SqlState.Insert))
            {
                // A fresh collection is built on every call, so a caller can change it without
                // affecting later calls.
                TableCollection tables = new TableCollection();
                {
                    // The entry is registered under the name PLANLEISTUNG, and its SELECT reads
                    // the columns of the single row whose ID equals the parameter.
                    TableDescription tab = tables.AddNewItem("PLANLEISTUNG");
                    tab.SqlSelect = @"SELECT Objekt, LfdNr, Bezeichnung, 
                                        Text, Rechnungstext, Jahresmodus, JahrNext, Kunde, ParteiID, Rauchfang, Feuerstaette
                                FROM PLANLEISTUNG WHERE ID=@PLANLEISTUNG";

                    // Only the parameter's name and Int32 type are declared. No value is assigned
                    // in this method, so @PLANLEISTUNG has to be filled before the query runs.
                    tab.Parameters.Add(new SqlParameterData("@PLANLEISTUNG", System.Data.DbType.Int32));
                }

                return tables;
            }

            // Any record that is not a Planleistung record with the insert bit gets null,
            // including Planleistung records without that bit. Callers therefore have to handle a
            // null result.
            return null;
        }

        public static bool HasBlobs(int tableId)
        {
            switch (tableId)
            {
                // The sixteen ids listed down to TableStaatsorgan fall through to the same false
                // result.
                case (int)eTables.TableHkpool:
                case (int)eTables.TablePlanleistung:
                case (int)eTables.TableBesitzer:
                case (int)eTables.TableOrddetail:
                case (int)eTables.TableBesitzer2:
                case (int)eTables.TableOptions:
                case (int)eTables.TablePartei:
                case (int)eTables.TablePplux:
                case (int)eTables.TablePool2:
                case (int)eTables.TableVorschlagKehrung:
                case (int)eTables.TableRoutenplan:
                case (int)eTables.TableSync:
                case (int)eTables.TableUserdevice:
                case (int)eTables.TableOrddetailTransfer:
                case (int)eTables.TableObjektTransfer:
                case (int)eTables.TableStaatsorgan:
                    return false;

                // Any id without a case, including one that matches no eTables member, is reported
                // as having blobs.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns a new array on every call, holding the column names in the order written. For
        /// Lieferant, Maengel, Objekt, Route, Termine, Terlist, Tkdatum and VersionCheck the result
        /// depends on dbVersion, with 10300 as the switch point. Null means there is no list for
        /// that id or version.
        /// </summary>
        static IEnumerable<string> GetTableFields(int tableId, int dbVersion)
        {
            switch (tableId)
            {
                case (int)eTables.TableBezirk:
                    return new string[] { "ID", "BEZEICHNUNG", "EINTRAGSTYP" };
                case (int)eTables.TableBild:
                    return new string[] { "ID", "STRASSE", "ORT" };
                case (int)eTables.TableBankdaten:
                    // The position of a column is not the same across tables: here ID comes last,
                    // and some lists, such as KA and Plankehrungsliste, have no ID at all.
                    return new string[] { "BLZ", "SWIFT", "BANKNAME", "ID" };
                case (int)eTables.TableArchid:
                    return new string[] { "ID", "OBJEKT", "NAME", "ART", "DATUM", "INHALT", "NR", "JAHR", "REFERENZID",
                    "LETZTEAENDERUNG", "STRINGFELD", "ARCHIVID", "FORMULARTYP" };
                case (int)eTables.TableBrennerart:
                    return new string[] { "ID", "KENNUNG", "BRENNSTOFFART", "TEXT" };
                case (int)eTables.TableEintrag:
                    return new string[] { "ID", "WERT", "TYP", "KENNUNG" };
                case (int)eTables.TableGebaeude:
                    return new string[] { "ID", "KENNUNG", "TEXT" };
                case (int)eTables.TableFeuerstaette:
                    return new string[] { "ID", "OBJEKT", "BEZEICHNUNG", "TYPBEZEICHNUNG", "RAUCHFANG", "PARTEIID", "BETRIEB", "W_BAUJAHR",
                     "W_LAGE", "AGGREGATSZUSTAND", "BRENNSTOFFART", "BRENNSTOFFTYP", "BRENNERTYP", "ALTANLAGE", "W_TYPE", 
                     "NENNLEISTUNG_MAX", "NENNBELASTUNG_MAX", "PRUEFBAR", "PRUEFPFLICHT", "LETZTEPRUEFUNG", "NAECHSTEPRUEFUNG",
                     "PRUEFINTERVALL", "EIGENPRUEFUNG", "KESSELHERSTELLER", "PRUEFERNAME"};
                case (int)eTables.TableKA:
                    return new string[] { "BEZEICHNUNG", "PERSON", "DVRNR", "UIDNR", "DGNR", "CREDITORID" };
                // These 31 names are written out again, unchanged, for the two transfer tables
                // further down. They are separate arrays, so an edit to one list does not carry
                // over to the other.
                case (int)eTables.TablePlanleistung:
                    return new string[] { "KBID", "OBJEKT", "PLANLEISTUNG", "TARIF", "KEHRUNGPLAN", "KEHRUNG", "MITARBEITER", "PLANTAG", "KEHRTAG",
                     "VERSUCHE", "ERSCHWERNIS", "BRENNSTOFF", "STK", "GM", "PAUSCHALE", "ZUSCHLAG", "GEBZUSCHLAG", "KEHRINFO", "ROUTE",
                     "PLANMITARBEITER", "LETZTEKEHRUNG", "LETZTERMITARBEITER", "BEZEICHNUNG", "TEXT", "RECHNUNGSTEXT", "JAHRESMODUS",
                     "JAHRNEXT", "KUNDE", "PARTEIID", "RAUCHFANG", "FEUERSTAETTE"};
                case (int)eTables.TableLieferant:
                    // Versions below 10300 lack MANDATID. For example, dbVersion 10299 yields four
                    // names and 10300 yields five.
                    if (dbVersion < 10300)
                        return new string[] { "NUMMER", "ID", "PERSON", "ZAHLUNGSART" };
                    return new string[] { "NUMMER", "ID", "PERSON", "ZAHLUNGSART", "MANDATID" };
                case (int)eTables.TableMaengel:
                    // Below 10300 the 15-name list still has TERMINID. From 10300 on, TERMINID is
                    // dropped and LFDNR and ERLEDIGTID are added, giving 16 names.
                    if (dbVersion < 10300)
                        return new string[] { "ID", "DATENSATZ", "OBJEKT", "ERSTELLDATUM", "WARNDATUM", "BEHEBUNGSDATUM", "BEANSTANDUNG",
                        "ZUSATZ", "NUMMER", "TEXT", "LEBENSGEFAHR", "PARTEIID", "MANGELID", "TERMINID", "TITEL" };
                    return new string[] { "ID", "DATENSATZ", "OBJEKT", "ERSTELLDATUM", "WARNDATUM", "BEHEBUNGSDATUM", "BEANSTANDUNG",
                     "ZUSATZ", "NUMMER", "TEXT", "LEBENSGEFAHR", "PARTEIID", "LFDNR", "MANGELID", "ERLEDIGTID", "TITEL" };
                case (int)eTables.TableMangelBefund:
                    return new string[] { "NUMMER", "TITEL", "INHALT", "VORSCHLAG", "GRUPPE", "FRIST", "FEUERBESCHAU", "ID", "MOBILE", "BEFUND", "KATEGORIE" };
                case (int)eTables.TableMitarbeiter:
                    return new string[] { "BEZEICHNUNG", "PERSON", "ID", "AKTIV" };
                case (int)eTables.TableNotiz:
                    return new string[] { "ID", "INHALT", "OBJEKT", "ERSTELLDATUM", "WARNDATUM", "QUITTIERT", "ZUSTAENDIG" };
                case (int)eTables.TableObjekt:
                    // The list for 10300 and above inserts TerminFixierung and KontrolleKehrung
                    // before LETZTEKEHRUNG. Unlike the other names, these two are written in mixed
                    // case.
                    if (dbVersion < 10300)
                        return new string[] { "NUMMER", "ID", "BEWOHNER", "KUNDE", "PREISKLASSE", "FIRMA", "MODUS", "KEHRBUCH", "MITARBEITER", "MITARBEITER2",
                        "MITARBEITER3", "ABRECHNEN", "SUCHCODE", "FREITEXT", "OBJEKTTYP", "BESITZER", "KEHRKARTE", "TEXT", "AUFNAHME", "MESSUNG", "ROUTE",
                        "ROUTE2", "ROUTE3", "WEGZEIT", "VEREINBARUNG", "HK", "AKTIVIERT", "GELOESCHT", "KEHRKUNDE", "VONZEIT", "BISZEIT", "ABRMONAT",
                        "ARBEITSSTATUS", "ROUTEKURZ", "ROUTENNAME", "LETZTEKEHRUNG", "STATUSID"};

                    return new string[] { "NUMMER", "ID", "BEWOHNER", "KUNDE", "PREISKLASSE", "FIRMA", "MODUS", "KEHRBUCH", "MITARBEITER", "MITARBEITER2",
                     "MITARBEITER3", "ABRECHNEN", "SUCHCODE", "FREITEXT", "OBJEKTTYP", "BESITZER", "KEHRKARTE", "TEXT", "AUFNAHME", "MESSUNG", "ROUTE",
                     "ROUTE2", "ROUTE3", "WEGZEIT", "VEREINBARUNG", "HK", "AKTIVIERT", "GELOESCHT", "KEHRKUNDE", "VONZEIT", "BISZEIT", "ABRMONAT",
                     "ARBEITSSTATUS", "ROUTEKURZ", "ROUTENNAME", "TerminFixierung", "KontrolleKehrung", "LETZTEKEHRUNG", "STATUSID"};

                // This list has no version switch. It uses OBJEKTID in place of NUMMER and
                // BEWOHNER, and it always includes the two mixed-case columns.
                case (int)eTables.TableOrddetail:
                    return new string[] { "ID", "OBJEKTID", "ARBEITSSTATUS", "KUNDE", "PREISKLASSE", "FIRMA", "MODUS", "KEHRBUCH", "MITARBEITER",
                     "MITARBEITER2", "MITARBEITER3", "ABRECHNEN", "SUCHCODE", "FREITEXT", "OBJEKTTYP", "BESITZER", "KEHRKARTE", "TEXT",
                     "AUFNAHME", "MESSUNG", "ROUTE", "ROUTE2", "ROUTE3", "WEGZEIT", "VEREINBARUNG", "HK", "AKTIVIERT", "GELOESCHT",
                     "KEHRKUNDE", "VONZEIT", "BISZEIT", "ABRMONAT", "ROUTEKURZ", "ROUTENNAME", "TerminFixierung", "KontrolleKehrung",
                     "LETZTEKEHRUNG", "STATUSID"};
                case (int)eTables.TableOptions:
                    return new string[] { "ID", "NAME", "WERT" };
                case (int)eTables.TableOrt:
                    return new string[] { "ID", "PLZ", "STAAT", "ORT", "VORWAHL" };
                case (int)eTables.TablePool:
                    return new string[] { "ID", "OBJEKT", "WGSNR", "KUNDE", "STIEGE", "GESCHOSS", "LFDNR", "KEHRKARTE", "OBJEKTTYP", "FREITEXT", "PERSON" };
                // Four table ids fall through to one shared list of 20 person and address columns.
                case (int)eTables.TablePartei:
                case (int)eTables.TableStaatsorgan:
                case (int)eTables.TableMandant:
                case (int)eTables.TableKesselhersteller:
                    return new string[] { "ID",  "NAME1", "NAME2", "NAME3", "ADRESSE", "TEL1", "TEL2", "EMAIL", "BLZ", "KTONR",
                  "FAX", "TITEL", "ANREDE", "VORNAME", "HNR", "HNRTXT", "WWW", "KENNWORT", "TEL3", "SMSINDEX"};
                case (int)eTables.TablePlankehrungsliste:
                    return new string[] { "KEHRUNGPLAN", "LFDNR", "BEZEICHNUNG", "TEXT", "RECHNUNGSTEXT", "JAHRESMODUS", "KUNDE", "PARTEIID", "RAUCHFANG", "FEUERSTAETTE"};
                case (int)eTables.TablePplux:
                    return new string[] { "ID", "BEZEICHNUNG", "DATUM", "ORDERSTRING" };
                case (int)eTables.TablePool2:
                    return new string[] { "ID", "OBJEKT", "POOLID" };
                case (int)eTables.TableRAUCHF:
                    return new string[] { "OBJEKT", "BEZEICHNUNG", "ID", "TYPBEZEICHNUNG", "DURCHMESSER1", "DURCHMESSER2",
                     "FANGHOEHE", "FANGART", "NOTIZ", "LAGEPUTZTUER", "LAGEKEHRTUER", "KEHRUNGVON", "ANSCHLUSS", "GRUPPE",
                     "FANGSYSTEM", "BAUSTOFF", "CEZEICHENVORH", "CEZEICHEN" };
                case (int)eTables.TableRoute:
                    // AKTIVIERT is only present from version 10300 on.
                    if (dbVersion < 10300)
                        return new string[] { "ID", "KURZBEZEICHNUNG", "ROUTENNAME" };
                    return new string[] { "ID", "KURZBEZEICHNUNG", "ROUTENNAME", "AKTIVIERT" };
                case (int)eTables.TableRoutenplan:
                    return new string[] { "ID", "ROUTE", "ANZAHLKEHRUNGEN", "MITARBEITER", "TERMIN1", "TERMIN2", "TERMIN3",
                     "TERMIN4", "TERMIN5", "TERMIN6", "TERMIN7", "TERMIN8", "TERMIN9", "TERMIN10", "TERMIN11", "TERMIN12"  };
                case (int)eTables.TableTarif:
                    return new string[] { "ID", "TARIFNR", "NAME", "NAMEKEHRBUCH", "NAMERECH", "KEHRBUCHDRUCK",
                    "KEHRLISTENDRUCK", "FUERMOBILE", "MOBILEPFLICHT", "JAHRESMODUS", "KATEGORIE", "GRUPPENTEXT", "HAUPTZEIT", "NEBENZEIT" };
                // A table and its archive share one list. Below 10300 the list ends with
                // PFLICHTTERMIN; from 10300 on that column is gone and AufgabenID comes before
                // REMINDER.
                case (int)eTables.TableTermine:
                case (int)eTables.TableTermineArchiv:
                    if (dbVersion < 10300)
                        return new string[] { "ID", "DATUM", "OBJEKT", "HK", "MITARBEITER", "MONAT", "TERMINTYP", "BEZEICHNUNG", "TEXT",
                        "ERLEDIGTID", "VONZEIT", "BISZEIT", "PARTEIID", "REFERENZID", "REMINDER", "PFLICHTTERMIN"};

                    return new string[] { "ID", "DATUM", "OBJEKT", "HK", "MITARBEITER", "MONAT", "TERMINTYP", "BEZEICHNUNG", "TEXT",
                    "ERLEDIGTID", "VONZEIT", "BISZEIT", "PARTEIID", "REFERENZID", "AufgabenID", "REMINDER"};
                case (int)eTables.TableTerlist:
                case (int)eTables.TableTerlistArchiv:
                    // From 10300 on, BEZEICHNUNG, ZTEXT, PARTEIID and AufgabenID are added, which
                    // takes the list from 12 to 16 names.
                    if (dbVersion < 10300)
                        return new string[] { "ID", "OBJEKT", "DATUM", "MITARBEITER", "ZEIT", "TERMINTYP", "STATUSID", "UTEXT",
                         "BEMERKUNG", "REFERENZID", "LOCKED", "MONAT" };

                    return new string[] { "ID", "OBJEKT", "BEZEICHNUNG", "DATUM", "MITARBEITER", "ZEIT", "TERMINTYP", "STATUSID", "UTEXT",
                   "ZTEXT", "BEMERKUNG", "REFERENZID", "LOCKED", "PARTEIID",  "AufgabenID", "MONAT"};
                case (int)eTables.TableTkdatum:
                    // Below 10300 this table has no list, so null is returned.
                    if (dbVersion < 10300)
                        return null;

                    return new string[] { "ID", "OBJEKT", "MITARBEITER", "DATUM", "BEZEICHNUNG", "TEXT", "PERIODE", "TERMINTYP", "PARTEIID",
                    "REFERENZID", "REFERENZ", "LETZTEDURCHFUEHRUNG", "FAELLIGBIS", "NAECHSTERTERMIN" };
                case (int)eTables.TableVersionCheck:
                    // The comparison here is strict. For dbVersion 10300 itself the method returns
                    // null, and only 10301 and above get the four names.
                    if (dbVersion > 10300)
                        return new string[] {  "ID", "DATUMUNTERSCHRIFT", "IBAN", "BIC" };

                    return null;
                // The two transfer tables share the same 31 names as Planleistung.
                case (int)eTables.TableOrddetailTransfer:
                case (int)eTables.TableObjektTransfer:
                    return new string[] { "KBID", "OBJEKT", "PLANLEISTUNG", "TARIF", "KEHRUNGPLAN", "KEHRUNG", "MITARBEITER", "PLANTAG", "KEHRTAG",
                     "VERSUCHE", "ERSCHWERNIS", "BRENNSTOFF", "STK", "GM", "PAUSCHALE", "ZUSCHLAG", "GEBZUSCHLAG", "KEHRINFO", "ROUTE",
                     "PLANMITARBEITER", "LETZTEKEHRUNG", "LETZTERMITARBEITER", "BEZEICHNUNG", "TEXT", "RECHNUNGSTEXT", "JAHRESMODUS",
                     "JAHRNEXT", "KUNDE", "PARTEIID", "RAUCHFANG", "FEUERSTAETTE"};
                // An id without a case, for example TableHkpool, yields null for every version.
                default:
                    return null;
            }
        }
    }
}
