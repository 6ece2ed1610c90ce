/*
 * Builds schema descriptions for the partial TableFactory class. GetDsTableFeuerstaette returns a
 * new DsTable named FEUERSTAETTE, filled with one RecordProperty per entry; each entry pairs a
 * name with an SQL type name, a size, a string argument and three flags. The two GetTableFirma
 * overloads wrap the DsTable returned by GetDsTableFirma in a TableDescription named Firma with
 * AutoGenerateChangeSql set. They differ in one step: the overload given a DbInfo passes that
 * table through TableFactoryLegacy.ConvertTable before storing it as SqlGenerator, while the other
 * stores it unchanged. No fields are declared here, so calls share no state and can run in any
 * order.
 */
using System;
using MeldaVex.DBConnection;
using QuaneNo.Base.TablesEnhanced;

namespace ValreVio
{
    public partial class TableFactory
    {
        /// <summary>
        /// Builds the descriptor from scratch on every call, so each caller gets its own DsTable
        /// and RecordProperty objects. A caller can change them without affecting later calls. The
        /// method takes no input and has no branches. It either returns the full list or fails only
        /// if a constructor or an Add call throws. Entries are added in the order written, so
        /// inserting a line changes where later entries sit in Properties.
        /// </summary>
        public static DsTable GetDsTableFeuerstaette()
        {
            // The table name is given only here. Nothing else in this method reads or checks it.
            DsTable newtable = new DsTable("FEUERSTAETTE");
            // OBJEKT and BEZEICHNUNG are the only two entries whose first flag (the fifth
            // argument) is true; every other entry passes false there. Both are varchar of size
            // 10. Changing this flag, or adding another true entry, breaks a pattern that holds
            // across the whole list.
            newtable.Properties.Add(new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR", true, false, false, null));
            newtable.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 10, "W$SHORTNAME", true, false, false, null));
            // ID joins OBJEKT, BEZEICHNUNG, EIGENPRUEFUNG, VBFIXVERLEGT and ALTANLAGE as the six
            // entries whose second flag (the sixth argument) is false; all other entries pass
            // true. Every integer entry in this list, ID included, has size 4, and ID is the only
            // one whose string argument is W$ID.
            newtable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", false, false, false, null));
            // INSTALLATIONSFIRMA uses the string argument W$REFID. So do PARTEIID, TERMINID,
            // LASTCHANGEID, OLDID, AENDERUNGID, KESAHERSTELLERID, KESATYPID, EIGENTUEMERID and
            // STOCKWERKID. All ten are integer entries of size 4, so a change to one of them is
            // easy to make inconsistent with the rest.
            newtable.Properties.Add(new RecordProperty("INSTALLATIONSFIRMA", "integer", 4, "W$REFID", false, true, false, null));
            // Across the list, every varchar entry of size 255 uses either W$EINGABE or
            // W$TEXTLARGE. Shorter varchar entries use W$TEXT40, W$TEXT20, W$SHORTNAME,
            // W$SHORTNAME_N, W$OBJNR, W$GUID or an empty string.
            newtable.Properties.Add(new RecordProperty("TYPBEZEICHNUNG", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("RAUCHFANG", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("PARTEIID", "integer", 4, "W$REFID", false, true, false, null));
            // Every smallint entry has size 2, just as every integer entry has 4 and every
            // timestamp entry has 8. Only char, varchar and blob entries vary their size.
            newtable.Properties.Add(new RecordProperty("BETRIEB", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
            // NOTIZ is one of three entries typed blob sub_type 1, together with RUECKBRANDSICH
            // and STRINGFELD. All three pass Int32.MaxValue as size and an empty string argument.
            // No other type in the list uses that size.
            newtable.Properties.Add(new RecordProperty("NOTIZ", "blob sub_type 1", Int32.MaxValue, "", false, true, false, null));
            // W_BAUJAHR, V_BAUJAHR and T_BAUJAHR are the three smallint entries with the string
            // argument W$JAHR_N. The prefixes W_, V_, T_ and VB_ group related entries by name
            // only; the code does not link them.
            newtable.Properties.Add(new RecordProperty("W_BAUJAHR", "smallint", 2, "W$JAHR_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("RUECKBRANDSICH", "blob sub_type 1", Int32.MaxValue, "", false, true, false, null));
            // Every numeric entry in the list has size 4. All of them use W$KOMMA except
            // STRAHLUNG, which uses W$PROZENT_N. This includes the NENNLEISTUNG, NENNBELASTUNG,
            // VB_ and Z01 to Z15 entries further down.
            newtable.Properties.Add(new RecordProperty("WASSERGEHALT", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("LUFTQUERSCHNITT", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("GERAETETYP", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("V_BAUJAHR", "smallint", 2, "W$JAHR_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("V_DURCHSATZ", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_NUMMER", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_BAUJAHR", "smallint", 2, "W$JAHR_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_GEFAESSE", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_VOLUMEN", "numeric", 4, "W$KOMMA", false, true, false, null));
            // T_TEMPWAECHTER opens a run of char entries of size 1 with the string argument
            // W$BOOLX. The same pairing recurs down to FAV, so a new entry of this kind should
            // follow it.
            newtable.Properties.Add(new RecordProperty("T_TEMPWAECHTER", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_TAGESBEHAELTER", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_INNENLICHTE", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_ROHRGESAMT", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_ANSCHLUSSHOEHE", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_BOGEN", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_BEHAELTERART", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_LAGERUNG", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("RAUCHGASUEBERW", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("W_LAGE", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BESCHICKUNG", "varchar", 255, "W$EINGABE", false, true, false, null));
            // LUFTZUFUHR breaks the surrounding pattern. It is a char entry of size 4 with an
            // empty string argument, while its neighbours are char of size 1 with W$BOOLX.
            newtable.Properties.Add(new RecordProperty("LUFTZUFUHR", "char", 4, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("WARMWASSER", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("HEIZUNG", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_WAERMEDAEMMUNG", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_PRUEFOEFFNUNG", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_WAERMEERF", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_PRUEFERF", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("ABSPERR", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("V_TYPE", "varchar", 40, "W$TEXT40", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("W_TYPE", "varchar", 40, "W$TEXT40", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("W_BAUART", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("NENNLEISTUNG_MIN", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("NENNLEISTUNG_MAX", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("NENNBELASTUNG_MIN", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("NENNBELASTUNG_MAX", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("DIMENSIONIERUNG", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AUFSTELLUNG", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("LASTAUSGLEICH", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("V_DUESENGROESSE", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("V_DUESENWINKEL", "numeric", 4, "W$KOMMA", false, true, false, null));
            // WAERMEDAEMMUNG, WAERMESANIERT and REGELUNG_AUTO are char of size 1 but pass an empty
            // string argument. Nearby entries such as KONDENSATABLAUF and REGELUNG_MAN pass
            // W$BOOLX with the same type and size.
            newtable.Properties.Add(new RecordProperty("WAERMEDAEMMUNG", "char", 1, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("WAERMESANIERT", "char", 1, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("REGELUNG_AUTO", "char", 1, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("KONDENSATABLAUF", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("REGELUNG_MAN", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("TEMPERATURGEFUEHRT", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("SOMMERWASSER", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("PRUEFBAR", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("PRUEFPFLICHT", "char", 1, "W$BOOLX", false, true, false, null));
            // BESCHICKUNGSART and ABZUG likewise pass char of size 1 with an empty string
            // argument.
            newtable.Properties.Add(new RecordProperty("BESCHICKUNGSART", "char", 1, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("ABZUG", "char", 1, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("LUFTVERBUND", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_EINBAUTEN", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("RAUMGROESSE", "numeric", 4, "W$KOMMA", false, true, false, null));
            // LETZTEPRUEFUNG, NAECHSTEPRUEFUNG, BASISDATUM and HDBDATUM are the four timestamp
            // entries. Each pairs size 8 with W$DATUM.
            newtable.Properties.Add(new RecordProperty("LETZTEPRUEFUNG", "timestamp", 8, "W$DATUM", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("NAECHSTEPRUEFUNG", "timestamp", 8, "W$DATUM", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BRENNSTOFF", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("KESSELART", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BRENNERART", "varchar", 255, "W$EINGABE", false, true, false, null));
            // FREI1 to FREI9 form the first block of free entries. Numbering resumes with FREI10
            // to FREI20 much further down, and all twenty are varchar of size 255 with W$EINGABE.
            newtable.Properties.Add(new RecordProperty("FREI1", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI2", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI3", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI4", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI5", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI6", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI7", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI8", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI9", "varchar", 255, "W$EINGABE", false, true, false, null));
            // ANLAGENNUMMER is a varchar of size 15 with an empty string argument. It is separate
            // from ANLNR further down, which is a varchar of size 20 with W$TEXT20.
            newtable.Properties.Add(new RecordProperty("ANLAGENNUMMER", "varchar", 15, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("PRUEFINTERVALL", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("DUESENFABR", "varchar", 255, "W$EINGABE", false, true, false, null));
            // EIGENPRUEFUNG passes W$BOOL_T, while VBFIXVERLEGT and ALTANLAGE pass W$BOOL_F. These
            // three are the only char entries whose second flag is false.
            newtable.Properties.Add(new RecordProperty("EIGENPRUEFUNG", "char", 1, "W$BOOL_T", false, false, false, null));
            newtable.Properties.Add(new RecordProperty("STRAHLUNG", "numeric", 4, "W$PROZENT_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("V_DUESE", "varchar", 40, "W$TEXT40", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_ABGASSTUTZEN", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_BAUART", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_TYPE", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_BAUSTOFF", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BASISDATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
            // KOORDINATEN1 to KOORDINATEN3 are smallint of size 2 with an empty string argument,
            // unlike most smallint entries, which name a W$ argument.
            newtable.Properties.Add(new RecordProperty("KOORDINATEN1", "smallint", 2, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("KOORDINATEN2", "smallint", 2, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("KOORDINATEN3", "smallint", 2, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("MESSUNGPERIODISCH", "char", 1, "W$BOOLX", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("TERMINID", "integer", 4, "W$REFID", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("KESSELHERSTELLER", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BRENNERHERSTELLER", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VBFIXVERLEGT", "char", 1, "W$BOOL_F", false, false, false, null));
            // SORTFEUER is one of only three entries whose third flag (the seventh argument) is
            // true, with BRENNWERT and AGGREGATSZUSTAND. It and BRENNWERT are the only entries of
            // size 0. All three pass an empty string argument.
            newtable.Properties.Add(new RecordProperty("SORTFEUER", "char", 0, "", false, true, true, null));
            newtable.Properties.Add(new RecordProperty("ALTANLAGE", "char", 1, "W$BOOL_F", false, false, false, null));
            newtable.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("STRINGFELD", "blob sub_type 1", Int32.MaxValue, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("OLDID", "integer", 4, "W$REFID", false, true, false, null));
            // BRENNSTOFFART and BRENNERTYP each have a string argument of their own. BRENNSTOFFTYP
            // shares W$KENNUNG and char size 2 with VBDRUCKKLASSE further down.
            newtable.Properties.Add(new RecordProperty("BRENNSTOFFART", "char", 1, "W$BRENNSTOFFART", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BRENNSTOFFTYP", "char", 2, "W$KENNUNG", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BRENNERTYP", "char", 1, "W$BRENNERTYP", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("CEZEICHEN", "varchar", 40, "W$TEXT40", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("HERSTELLERNR", "varchar", 40, "W$TEXT40", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BRENNWERT", "char", 0, "", false, true, true, null));
            // AGGREGATSZUSTAND carries the third flag like SORTFEUER and BRENNWERT, but its size
            // is 4 instead of 0.
            newtable.Properties.Add(new RecordProperty("AGGREGATSZUSTAND", "char", 4, "", false, true, true, null));
            newtable.Properties.Add(new RecordProperty("PRUEFERNAME", "varchar", 40, "W$TEXT40", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FAV", "char", 1, "W$BOOLX", false, true, false, null));
            // B01 to B15 are fifteen char entries of size 1 with W$CHAR. VBFEUCHTEEMPF and
            // ANLAGENSTATUS below share this type, size and argument.
            newtable.Properties.Add(new RecordProperty("B01", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B02", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B03", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B04", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B05", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B06", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B07", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B08", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B09", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B10", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B11", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B12", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B13", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B14", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("B15", "char", 1, "W$CHAR", false, true, false, null));
            // Z01 to Z15 mirror B01 to B15 in count but are numeric of size 4 with W$KOMMA.
            newtable.Properties.Add(new RecordProperty("Z01", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z02", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z03", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z04", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z05", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z06", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z07", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z08", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z09", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z10", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z11", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z12", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z13", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z14", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("Z15", "numeric", 4, "W$KOMMA", false, true, false, null));
            // FREI10 to FREI20 continue the free entries started by FREI1 to FREI9, with the same
            // varchar type, size 255 and W$EINGABE.
            newtable.Properties.Add(new RecordProperty("FREI10", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI11", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI12", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI13", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI14", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI15", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI16", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI17", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI18", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI19", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FREI20", "varchar", 255, "W$EINGABE", false, true, false, null));
            // BEZ1 to BEZ3 share the type, size and string argument of the free entries.
            newtable.Properties.Add(new RecordProperty("BEZ1", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BEZ2", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("BEZ3", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AENDERUNGID", "integer", 4, "W$REFID", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("RRDURCHMESSER", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("RRLAENGE", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VBFEUCHTEEMPF", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VBDRUCKKLASSE", "char", 2, "W$KENNUNG", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("T_BAUSTOFF", "varchar", 255, "W$EINGABE", false, true, false, null));
            // The AW_, LT_ and FD_ entries group by prefix. Their text entries are varchar of size
            // 255 with W$EINGABE, and AW_GROESSE is numeric like the other sized values.
            newtable.Properties.Add(new RecordProperty("AW_BEZEICHNUNG", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AW_BAUSTOFF", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AW_GROESSE", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("LT_BEZEICHNUNG", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("LT_BAUSTOFF", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FD_BEZEICHNUNG", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("FD_FABRIKAT", "varchar", 255, "W$EINGABE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("ANLAGENSTATUS", "char", 1, "W$CHAR", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("ANLNR", "varchar", 20, "W$TEXT20", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("HDBDATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("HDBSTATUS", "char", 1, "W$HDBSTATUS", false, true, false, null));
            // HDBERRMESS is the only char entry of size 255; every other size 255 entry is
            // varchar. It is also the only entry with W$ERRMESS.
            newtable.Properties.Add(new RecordProperty("HDBERRMESS", "char", 255, "W$ERRMESS", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VB_ROHRLAENGEWAAGRECHT", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VERBRENNUNGSLUFT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("KESAHERSTELLERID", "integer", 4, "W$REFID", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("KESATYPID", "integer", 4, "W$REFID", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("STOCKWERK", "smallint", 2, "", false, true, false, null));
            // HDBBETRIEB is a varchar of size 3 with an empty string argument, unlike BETRIEB near
            // the top, which is smallint with W$SHORTNUM_N.
            newtable.Properties.Add(new RecordProperty("HDBBETRIEB", "varchar", 3, "", false, true, false, null));
            // GWZ1, GWZ2 and GWZ3 are integer of size 4, each with its own string argument instead
            // of the shared W$REFID.
            newtable.Properties.Add(new RecordProperty("GWZ1", "integer", 4, "W$GWZ1", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("GWZ2", "integer", 4, "W$GWZ2", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("GWZ3", "integer", 4, "W$GWZ3", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("OBJEKTKZ", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("EIGENTUEMERID", "integer", 4, "W$REFID", false, true, false, null));
            // The AGWR text entries are varchar with sizes 5, 20, 20, 3 and 40 and an empty string
            // argument. AGWRNUTZUNGSART and AGWRNUTZFLAECHE instead name W$TEXTLARGE and W$KOMMA.
            newtable.Properties.Add(new RecordProperty("AGWRLFDNR", "varchar", 5, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AGWRTUER", "varchar", 20, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AGWRTOP", "varchar", 20, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AGWRSTOCK", "varchar", 3, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AGWRLAGE", "varchar", 40, "", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AGWRNUTZUNGSART", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("AGWRNUTZFLAECHE", "numeric", 4, "W$KOMMA", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("STOCKWERKID", "integer", 4, "W$REFID", false, true, false, null));
            // GUID and VBGUID are the last two entries, both varchar of size 38 with W$GUID.
            newtable.Properties.Add(new RecordProperty("GUID", "varchar", 38, "W$GUID", false, true, false, null));
            newtable.Properties.Add(new RecordProperty("VBGUID", "varchar", 38, "W$GUID", false, true, false, null));
            // The returned table holds the 195 entries added above, one per Add call, in the order
            // written.
            return newtable;
        }

        /// <summary>
        /// Builds the Firma description for a given database. The DsTable from GetDsTableFirma goes
        /// through TableFactoryLegacy.ConvertTable together with dbVersion, and the converted
        /// result becomes SqlGenerator. AutoGenerateChangeSql is set to true in the same object
        /// initializer. This method passes dbVersion on unchecked, so ConvertTable alone decides
        /// what happens with a null or unexpected value.
        /// </summary>
        public static TableDescription GetTableFirma(DbInfo dbVersion)
        {
            // The constructor runs first. Then, inside the initializer, dbVersion and the result
            // of GetDsTableFirma are evaluated left to right and passed to ConvertTable. If either
            // call throws, the new TableDescription is dropped and nothing is returned.
            return new TableDescription("Firma")
            {
                SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableFirma()),
                AutoGenerateChangeSql = true
            };
        }

        /// <summary>
        /// Overload without a DbInfo. It skips TableFactoryLegacy.ConvertTable and stores the
        /// DsTable directly as SqlGenerator, which compiles only because a DsTable can be assigned
        /// to that property. Both overloads give the same name and AutoGenerateChangeSql value, so
        /// the conversion step is the only difference between their results.
        /// </summary>
        public static TableDescription GetTableFirma()
        {
            // Each call creates a new TableDescription, so setting properties on one result does
            // not change later results.
            return new TableDescription("Firma") { SqlGenerator = GetDsTableFirma(), AutoGenerateChangeSql = true };

        }
    }
}
