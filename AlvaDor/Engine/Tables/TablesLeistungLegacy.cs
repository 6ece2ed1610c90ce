/*
 * Registers SQL descriptions for service entries (Leistung) and their lookup tables in one
 * TableCollection, each under the name passed to AddNewItem. A description holds a select, with
 * the WHERE and ORDER BY text kept apart from it where set. Editable entries also get insert,
 * update and delete statements plus typed parameters bound by @name. LEISTUNG and KEHRLEISTUNG
 * carry essentially the same statements and parameter set and differ in TableId and parameter
 * order. FANGLEISTUNG adds chimney columns, LADELEISTUNG is a reduced select, and the remaining
 * four descriptions have only a select.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Tables
{
    /// <summary>
    /// Holds the descriptions built in its constructor and adds no other members.
    /// </summary>
    public class TablesLeistungLegacy : TableCollection
    {
        /// <summary>
        /// Creates eight descriptions in a fixed order. td is reused, so every assignment after an
        /// AddNewItem call applies to the description just added, until the next call.
        /// </summary>
        public TablesLeistungLegacy()
        {
            TableDescription td = AddNewItem("LEISTUNG");
            // The inner JOIN on Tarif drops any service row whose Tarif has no matching TarifNr,
            // and it appends tariff columns such as Kategorie and Sortierung to each row. KBID is
            // returned under the alias ID, while the write statements bind the same key through
            // @Id.
            td.SqlSelect = @"SELECT L.KBID ID, L.Objekt, L.Jahr, L.Kunde, L.Tarif, L.KehrungPlan, L.Kehrung, L.Kehrinfo, L.ParteiID, L.Zuschlag, L.GebZuschlag, L.Pauschale,
                                    L.Bezeichnung, L.Text, L.Rechnungstext, L.Erschwernis, L.Brennstoff, L.Lfdnr, L.Rauchfang, L.Feuerstaette,
                                    L.Stk, L.GM, L.Jahresmodus, L.JahrNext, L.Plantag, L.Kehrtag, L.Letztekehrung,
                                    T.MobilePflicht, T.Kategorie, T.NameKehrbuch, T.Termintyp, T.Kehrlistendruck, T.Formular, L.Verbergen, T.Sortierung
                             FROM Leistung L
                             JOIN Tarif T ON L.Tarif=T.TarifNr";
            // Filter kept apart from the select. It limits rows to the entries of one object for
            // one year, so both @Objekt and @Jahr must be supplied.
            td.SqlCondition = "WHERE L.Objekt=@Objekt AND L.Jahr=@Jahr";
            // KBID is written from @Id, so the caller supplies the key value. The new row also
            // records the last employee, taken from @Mitarbeiter, in LetzterMitarbeiter.
            td.SqlInsert = @"INSERT INTO Leistung (KBID, Objekt, ParteiId, Jahr, Kunde, Tarif, KehrungPlan, Kehrung, Kehrinfo, Rauchfang,
                                                   Bezeichnung, Text, Rechnungstext, Erschwernis, Brennstoff, Lfdnr, 
                                                   Stk, GM, Jahresmodus, JahrNext, Plantag, Kehrtag, Letztekehrung, LetzterMitarbeiter)
                                          VALUES  (@Id, @Objekt, @Parteiid, @Jahr, @Kunde, @Tarif, @Kehrungplan, @Kehrung, @Kehrinfo, @Rauchfang,
                                                   @Bezeichnung, @Text, @Rechnungstext, @Erschwernis, @Brennstoff, @Lfdnr,
                                                   @Stk, @Gm, @Jahresmodus, @Jahrnext, @Plantag, @Kehrtag, @Letztekehrung, @Mitarbeiter)";
            td.PrimaryKey = "KBID";
            td.TableId = 1030;
            // Updates the row matched by KBID=@Id. Jahr, ParteiId, Jahresmodus and JahrNext are
            // set only by the insert and keep their values here.
            td.SqlUpdate = @"UPDATE Leistung SET
                                Objekt=@Objekt,
                                Kunde=@Kunde,
                                Tarif=@Tarif,
                                Kehrung=@Kehrung,
                                Kehrinfo=@Kehrinfo,
                                Rauchfang=@Rauchfang,
                                KehrungPlan=@Kehrungplan,
                                Plantag=@Plantag,
                                Kehrtag=@Kehrtag,
                                Bezeichnung=@Bezeichnung,
                                Text=@Text,
                                Rechnungstext=@Rechnungstext,
                                Erschwernis=@Erschwernis,
                                Brennstoff=@Brennstoff,
                                LfdNr=@Lfdnr,
                                Stk=@Stk,
                                GM=@Gm,
                                LetzterMitarbeiter=@Mitarbeiter,
                                Letztekehrung=@Letztekehrung
                             WHERE KBID=@Id";
            // Removes only the row with the given key.
            td.SqlDelete = "DELETE FROM Leistung WHERE KBID=@Id";
            // Declares each @name used by the statements above with its DbType and, for strings, a
            // maximum size. For example, @Objekt takes up to 10 characters and @Text up to 255.
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Kunde", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Tarif", DbType.String, 20));
            td.Parameters.Add(new SqlParameterData("@Kehrung", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Kehrinfo", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Kehrungplan", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Kehrtag", DbType.String, 60));
            td.Parameters.Add(new SqlParameterData("@Plantag", DbType.String, 60));
            td.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 80));
            td.Parameters.Add(new SqlParameterData("@Text", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Rechnungstext", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Erschwernis", DbType.String, 2));
            td.Parameters.Add(new SqlParameterData("@Brennstoff", DbType.String, 2));
            // Lfdnr, Stk, GM, Jahresmodus, JahrNext and Jahr are bound as 16-bit integers, so only
            // values from -32768 to 32767 fit these parameters.
            td.Parameters.Add(new SqlParameterData("@Lfdnr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Feuerstaette", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Stk", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Gm", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Jahresmodus", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Jahrnext", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            // The only date parameter; it feeds Letztekehrung in both the insert and the update.
            td.Parameters.Add(new SqlParameterData("@Letztekehrung", DbType.DateTime));
            // A fixed one-character value, written to LetzterMitarbeiter on insert and update.
            td.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            td.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            // Set once the whole list above has been added. The select-only descriptions further
            // down never set it.
            td.ParameterCreated = true;

            // Has no condition, key or write statements, so as described here it only reads,
            // across all objects and years.
            td = AddNewItem("FANGLEISTUNG");
            // The LEFT JOIN matches a chimney on both object and name (L.Rauchfang=R.Bezeichnung).
            // A service without such a chimney still appears, with KehrungVon, both diameters and
            // both door positions null. The inner Tarif join still drops rows without a tariff,
            // and Rechnungstext is not among the columns.
            td.SqlSelect = @"SELECT L.KBID ID, L.Objekt, L.Jahr, L.Kunde, L.Tarif, L.KehrungPlan, L.Kehrung, L.Kehrinfo, L.ParteiID, L.Zuschlag, L.GebZuschlag, L.Pauschale,
                                                 L.Bezeichnung, L.Text, L.Erschwernis, L.Brennstoff, L.Lfdnr, L.Rauchfang, L.Feuerstaette,
                                                 L.Stk, L.GM, L.Jahresmodus, L.JahrNext, L.Plantag, L.Kehrtag, L.Letztekehrung,
                                                 T.MobilePflicht, T.NameKehrbuch, T.Kategorie, T.Termintyp, T.Kehrlistendruck, T.Formular, T.Sortierung,
                                                 R.KehrungVon, R.Durchmesser1, R.Durchmesser2, R.LageKehrtuer, R.LagePutzTuer, L.Verbergen
                                                 FROM Leistung L
                                                 LEFT JOIN Rauchfang R ON L.Objekt=R.Objekt AND L.Rauchfang=R.Bezeichnung
                                                 JOIN Tarif T ON L.Tarif=T.TarifNr";


            // Carries the same select, filter and write statements as LEISTUNG under a different
            // TableId.
            td = AddNewItem("KEHRLEISTUNG");
            td.SqlSelect = @"SELECT L.KBID ID, L.Objekt, L.Jahr, L.Kunde, L.Tarif, L.KehrungPlan, L.Kehrung, L.Kehrinfo, L.Parteiid, L.Zuschlag, L.GebZuschlag, L.Pauschale,
                                    L.Bezeichnung, L.Text, L.Rechnungstext, L.Erschwernis, L.Brennstoff, L.Lfdnr, L.Rauchfang, L.Feuerstaette,
                                    L.Stk, L.GM, L.Jahresmodus, L.JahrNext, L.Plantag, L.Kehrtag, L.Letztekehrung,
                                    T.MobilePflicht, T.Kategorie, T.NameKehrbuch, T.Termintyp, T.Kehrlistendruck, T.Formular, L.Verbergen, T.Sortierung
                             FROM Leistung L
                             JOIN Tarif T ON L.Tarif=T.TarifNr";
            td.SqlCondition = "WHERE L.Objekt=@Objekt AND L.Jahr=@Jahr";
            td.SqlInsert = @"INSERT INTO Leistung (KBID, Objekt, Parteiid, Jahr, Kunde, Tarif, KehrungPlan, Kehrung, Kehrinfo, Rauchfang, 
                                                   Bezeichnung, Text, Rechnungstext, Erschwernis, Brennstoff, Lfdnr, 
                                                   Stk, GM, Jahresmodus, JahrNext, Plantag, Kehrtag, Letztekehrung, LetzterMitarbeiter)
                                          VALUES  (@Id, @Objekt, @Parteiid, @Jahr, @Kunde, @Tarif, @Kehrungplan, @Kehrung, @Kehrinfo, @Rauchfang, 
                                                   @Bezeichnung, @Text, @Rechnungstext, @Erschwernis, @Brennstoff, @Lfdnr,
                                                   @Stk, @Gm, @Jahresmodus, @Jahrnext, @Plantag, @Kehrtag, @Letztekehrung, @Mitarbeiter)";
            // As in LEISTUNG, Jahr and ParteiId are left as inserted.
            td.SqlUpdate = @"UPDATE Leistung SET
                                Objekt=@Objekt,
                                Kunde=@Kunde,
                                Tarif=@Tarif,
                                Kehrung=@Kehrung,
                                Kehrinfo=@Kehrinfo,
                                Rauchfang=@Rauchfang,
                                KehrungPlan=@Kehrungplan,
                                Plantag=@Plantag,
                                Kehrtag=@Kehrtag,
                                Bezeichnung=@Bezeichnung,
                                Text=@Text,
                                Rechnungstext=@Rechnungstext,
                                Erschwernis=@Erschwernis,
                                Brennstoff=@Brennstoff,
                                LfdNr=@Lfdnr,
                                Stk=@Stk,
                                GM=@Gm,
                                LetzterMitarbeiter=@Mitarbeiter,
                                Letztekehrung=@Letztekehrung
                             WHERE KBID=@Id";
            td.SqlDelete = "DELETE FROM Leistung WHERE KBID=@Id";

            td.PrimaryKey = "KBID";
            td.TableId = 2030;

            // Same names, types and sizes as the LEISTUNG list; only the order differs, with
            // @Parteiid second instead of last.
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Kunde", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Tarif", DbType.String, 20));
            td.Parameters.Add(new SqlParameterData("@Kehrung", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Kehrinfo", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Kehrungplan", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Kehrtag", DbType.String, 60));
            td.Parameters.Add(new SqlParameterData("@Plantag", DbType.String, 60));
            td.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 80));
            td.Parameters.Add(new SqlParameterData("@Text", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Rechnungstext", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Erschwernis", DbType.String, 2));
            td.Parameters.Add(new SqlParameterData("@Brennstoff", DbType.String, 2));
            td.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Feuerstaette", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Lfdnr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Stk", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Gm", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Jahresmodus", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Jahrnext", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Letztekehrung", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            td.ParameterCreated = true;

            // Returns only object, Kehrung and Kehrtag with the tariff's Kategorie and
            // MobilePflicht. The Kehrlistendruck='J' test sits in the ON clause of an inner join,
            // so it removes every row whose tariff lacks that flag, just as a WHERE would. With no
            // condition set, it spans all objects and years.
            td = AddNewItem("LADELEISTUNG");
            td.SqlSelect = @"SELECT L.Objekt, L.Kehrung, L.Kehrtag, T.Kategorie, T.MobilePflicht 
                  FROM Leistung L
                  JOIN Tarif T ON L.Tarif=T.TarifNr AND T.Kehrlistendruck='J'";

            // Tariff lookup limited to FuerMobile='J' and sorted by TarifNr. TarifNr is the column
            // that Leistung.Tarif joins on above.
            td = AddNewItem("TARIF");
            td.SqlSelect = "SELECT ID, TarifNr, Name, NameKehrbuch, Jahresmodus, Formular, Termintyp FROM Tarif";
            td.SqlCondition = "WHERE FuerMobile='J'";
            td.SqlOrder = "ORDER BY TarifNr";
            td.PrimaryKey = "TARIFNR";

            // This and the next two descriptions select every column and put their ORDER BY inside
            // SqlSelect rather than in SqlOrder.
            td = AddNewItem("TARIFBEZEICHNUNG");
            td.SqlSelect = @"SELECT * 
                             FROM TarifBezeichnung
                             ORDER BY TarifNr, Name";
            td.PrimaryKey = "TARIFNR";

            // Sorted by Kennung, which is also set as the key.
            td = AddNewItem("BRENNSTOFF");
            td.SqlSelect = @"SELECT *
                             FROM Brennstoff
                             ORDER BY Kennung";
            td.PrimaryKey = "KENNUNG";

            // Same shape as BRENNSTOFF: all columns, keyed and sorted by Kennung.
            td = AddNewItem("ERSCHWERNIS");
            td.SqlSelect = @"SELECT *
                             FROM Erschwernis
                             ORDER BY Kennung";
            td.PrimaryKey = "KENNUNG";

        }

    }
}
