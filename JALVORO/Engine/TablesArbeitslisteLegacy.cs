/*
 * Builds a catalogue of named SQL query descriptions for work lists: appointments in a date range,
 * sweep lists of objects selected by number range, Kehrbuch prefix, route, pool or street,
 * completed work, time totals, and lookups of services, next appointments and Partei rows. The
 * constructor fills the inherited collection once through base.AddNewItem, and each entry keeps
 * its SELECT text, its normal WHERE clause, an optional single-row RefreshCondition, a primary key
 * column name and typed parameters as separate pieces. Most list entries have a matching COUNT_
 * entry with the same condition, so a row count can be taken before rows are fetched. Two public
 * constants hold statements that empty and refill the PoolObjekt rows of pool 2.
 */
using System;
using System.Data;

using MeldaVex.DBConnection;



namespace JALVORO.Engine
{
    /// <summary>
    /// Holds no state beyond what the base collection keeps. The string passed to each AddNewItem
    /// call is that entry's key, so renaming one changes the name any lookup by that string must
    /// use.
    /// </summary>
    public class TablesArbeitslisteLegacy : TableCollection
    {
        /// <summary>
        /// Removes every PoolObjekt row with PoolID 2, not one object, so a single run clears the
        /// whole pool before POOL_RESTE_INSERT adds rows back.
        /// </summary>
        public const string POOL_RESTE_DELETE = "DELETE FROM PoolObjekt WHERE PoolID=2";
        public const string POOL_RESTE_INSERT = "INSERT INTO PoolObjekt (PoolID, ID, Objekt) VALUES (2, 2, @Objekt)";

        public TablesArbeitslisteLegacy()
        {
            // One TableDescription variable is reused for every entry: each AddNewItem result
            // replaces it, so every property set below applies to the entry created most recently
            // above it.
            TableDescription tbd;

            // Counts appointment rows in the range straight from Termin, with no join to Objekt
            // and no activation filter, so it counts every Termin row dated within the range.
            tbd = base.AddNewItem("COUNT_TAGESLISTE");
            tbd.SqlSelect = "SELECT COUNT(*) FROM Termin T";
            // The range is half-open: a row dated exactly at @BisDatum is excluded. For one whole
            // day pass VonDatum = 05.03. 00:00 and BisDatum = 06.03. 00:00, and rows from 05.03.
            // 00:00 up to 05.03. 23:59:59 are counted.
            tbd.SqlCondition = @"WHERE T.Datum>=@VonDatum 
                        AND T.Datum<@BisDatum";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@VonDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@BisDatum", DbType.DateTime));
            // Every entry in this constructor ends by setting ParameterCreated after its
            // Parameters.Add calls, and new entries follow the same order.
            tbd.ParameterCreated = true;

            // The day list pairs each appointment with its object, occupant, address and place for
            // the requested date range.
            tbd = base.AddNewItem("TAGESLISTE");
            // Columns whose names would otherwise clash carry aliases: T.ID becomes TerminID,
            // TE.Datum becomes Kehrdatum and O.Statusid becomes ObjStatusId, which leaves the
            // plain ID, Datum and Statusid columns to O.ID, T.Datum and TE.Statusid. The Objekt
            // join matches on both number and year, so an object stored for several years pairs
            // only with its row for the appointment's year. Termintypen and TerminErledigt are
            // left joins, so an appointment without a type row or not yet completed still appears,
            // with TX.Farbe, TX.FarbeErledigt and the TE columns null.
            tbd.SqlSelect = @"SELECT O.ID, T.Datum, T.DatumAlt, T.Jahr, T.ID TerminID, T.Objekt, T.Parteiid, T.Bezeichnung, T.Termintyp, T.Mitarbeiter, T.Zeit,
                                         T.Text, T.ErledigtID, T.Monat, TE.Statusid, O.Letztekehrung, TE.Datum Kehrdatum, O.Statusid ObjStatusId, 
                                         O.Kehrbuch, O.Route, O. Routekurz, O.Routenname, O.Suchcode, O.HK, O.Kunde, 
                                         T.Vonzeit, T.Biszeit, O.Freitext, O.Arbeitsstatus, O.Kennfarbe, 
                                         O.Terminstatus, O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                                         P.Titel, P.Vorname, P.Name1, P.Name2, 
                                         A.Strasse, P.Hnr, P.Hnrtxt, 
                                         P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl, TX.Farbe, TX.FarbeErledigt
                                         FROM Termin T
                                         JOIN Objekt O ON T.Objekt=O.Nummer AND T.Jahr=O.Jahr
                                         JOIN Person P ON O.Bewohner=P.ID
                                         JOIN Adresse A ON P.Adresse=A.ID
                                         JOIN Ort ON A.Ort=Ort.ID
                                         LEFT JOIN Termintypen TX ON T.Termintyp=TX.ID
                                         LEFT JOIN TerminErledigt TE ON T.ErledigtID=TE.ID";
            // Same half-open date range as the count, plus O.Aktiviert='J', so appointments of
            // objects not flagged 'J' drop out of the list.
            tbd.SqlCondition = @"WHERE T.Datum>=@VonDatum 
                        AND T.Datum<@BisDatum
                        AND O.Aktiviert='J'";
            // Narrows the same SELECT to one appointment by its Termin id; @Terminid, declared
            // below, is the parameter this clause reads.
            tbd.RefreshCondition = @"WHERE T.ID=@Terminid";
            // "ID" is the first selected column, O.ID, not the Termin id, which this SELECT
            // exposes as TerminID.
            tbd.PrimaryKey = "ID";
            tbd.TableId = 0;
            // The list declares more parameters than the WHERE clauses read; besides @VonDatum,
            // @BisDatum and @Terminid, many carry the names of selected columns such as
            // Arbeitsstatus, Kehrdatum and Letztertermin1 to 7, so a column rename should keep
            // these in step.
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            tbd.Parameters.Add(new SqlParameterData("@Kehrdatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@VonDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@BisDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Terminid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            tbd.ParameterCreated = true;

            // Counts active objects of one year whose number lies in the inclusive range from
            // @VonObjekt to @BisObjekt, using the same condition text as KEHRLISTE_NACH_OBJEKT.
            tbd = base.AddNewItem("COUNT_KEHRLISTE_NACH_OBJEKT");
            tbd.TableId = 0;
            tbd.SqlSelect = @"SELECT     COUNT(*) 
                             FROM Objekt O";
            // Both ends are inclusive (>= and <=), unlike the half-open date ranges, so passing
            // the same number for VonObjekt and BisObjekt selects exactly that object.
            tbd.SqlCondition = @"WHERE NUMMER>=@VonObjekt AND Nummer<=@BisObjekt AND O.Jahr=@Jahr AND O.Aktiviert='J'";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@VonObjekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@BisObjekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;

            // Lists active objects for one year by number range, with occupant and address, and no
            // appointment data.
            tbd = base.AddNewItem("KEHRLISTE_NACH_OBJEKT");
            // NULL Datum fills the Datum column that the appointment-based lists read from a
            // table, so rows from object-based and appointment-based entries offer a Datum column
            // in both cases; here it is always null. O.Nummer is exposed as Objekt, which is the
            // column PrimaryKey names.
            tbd.SqlSelect = @"SELECT     O.ID, NULL Datum, O.Jahr, O.Vonzeit, O.Biszeit, O.Mitarbeiter, 
                             O.Nummer Objekt, O.Kehrbuch, O.Letztekehrung, O.Statusid, 
                             O.Route, O. Routekurz, O.Routenname, O.Freitext, O.Suchcode, O.Hk, O.Kunde, 
                             O.Arbeitsstatus, O.Terminstatus, O.Kennfarbe,
                             O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                             P.Titel, P.Vorname, P.Name1, 
                             A.Strasse, P.Hnr, P.Hnrtxt, 
                             P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl
                             FROM Objekt O
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            tbd.SqlCondition = "WHERE NUMMER>=@VonObjekt AND Nummer<=@BisObjekt AND O.Jahr=@Jahr AND O.Aktiviert='J'";
            // Reloads one object by number only; the clause has no year filter, so it returns
            // every row with that number.
            tbd.RefreshCondition = "WHERE NUMMER=@Objekt";
            // Rows here are keyed by object number (the Objekt alias of O.Nummer), not by O.ID as
            // in the day list.
            tbd.PrimaryKey = "Objekt";
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@VonObjekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@BisObjekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@Kehrdatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            tbd.ParameterCreated = true;

            // Counts active objects of one year whose Kehrbuch starts with the given text,
            // mirroring the KEHRLISTE_NACH_KEHRBUCH condition.
            tbd = base.AddNewItem("COUNT_KEHRLISTE_NACH_KEHRBUCH");
            tbd.SqlSelect = @"SELECT     COUNT(*) 
                             FROM Objekt O";
            // @Kehrbuch||'%' builds a prefix pattern through SQL string concatenation: "A1"
            // becomes "A1%" and matches "A1", "A12" and "A1X", while an empty string becomes "%"
            // and matches every Kehrbuch value that is not null.
            tbd.SqlCondition = @"WHERE Kehrbuch LIKE @Kehrbuch||'%' AND O.Jahr=@Jahr AND O.Aktiviert='J'";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@Kehrbuch", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;

            // Same columns as the number-range list, with objects selected by Kehrbuch prefix and
            // year instead.
            tbd = base.AddNewItem("KEHRLISTE_NACH_KEHRBUCH");
            tbd.SqlSelect = @"SELECT     O.ID, NULL Datum, O.Jahr, O.Vonzeit, O.Biszeit, O.Mitarbeiter, 
                             O.Nummer Objekt, O.Kehrbuch, O.Letztekehrung, O.Statusid, O.Suchcode, O.Hk, O.Kunde, 
                             O.Route, O. Routekurz, O.Routenname, O.Freitext, O.Arbeitsstatus, O.Kennfarbe, 
                             O.Terminstatus, O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                             P.Titel, P.Vorname, P.Name1, P.Name2, 
                             A.Strasse, P.Hnr, P.Hnrtxt, 
                             P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl
                             FROM Objekt O
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            // Repeats the count's prefix condition, so count and list agree for the same @Kehrbuch
            // and @Jahr.
            tbd.SqlCondition = "WHERE Kehrbuch LIKE @Kehrbuch||'%' AND O.Jahr=@Jahr AND O.Aktiviert='J'";
            tbd.RefreshCondition = "WHERE NUMMER=@Objekt";
            tbd.TableId = 0;
            tbd.PrimaryKey = "Objekt";
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            tbd.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Kehrbuch", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@Kehrdatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            tbd.ParameterCreated = true;

            // Counts active objects of one year that carry the requested route in any of three
            // route columns.
            tbd = base.AddNewItem("COUNT_KEHRLISTE_NACH_ROUTE");
            tbd.SqlSelect = @"SELECT     Count(*) FROM Objekt O";
            // An object matches if Route, Route2 or Route3 equals @Route. Each object row is
            // tested once, so an object holding the value in two of the columns is still counted
            // once.
            tbd.SqlCondition = @"WHERE ((Route = @Route) OR (Route2 = @Route) OR (Route3 = @Route))
                  AND O.Aktiviert='J' AND O.Jahr=@Jahr";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@Route", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;

            // Route-based sweep list; the SELECT returns only O.Route, so a row chosen through
            // Route2 or Route3 may show a different route in its Route column.
            tbd = base.AddNewItem("KEHRLISTE_NACH_ROUTE");
            tbd.SqlSelect = @"SELECT     O.ID, NULL Datum, O.Jahr, O.Vonzeit, O.Biszeit, O.Mitarbeiter, 
                             O.Nummer Objekt, O.Kehrbuch, O.Letztekehrung, O.Statusid, O.Suchcode, O.Hk, O.Kunde, 
                             O.Route, O. Routekurz, O.Routenname, O.Freitext, O.Arbeitsstatus, O.Kennfarbe,
                             O.Terminstatus, O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                             P.Titel, P.Vorname, P.Name1, P.Name2, 
                             A.Strasse, P.Hnr, P.Hnrtxt, 
                             P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl
                             FROM Objekt O
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            // Same three-column route test as the count, keeping count and list in step.
            tbd.SqlCondition = @"WHERE ((Route = @Route) OR (Route2 = @Route) OR (Route3 = @Route))
                  AND O.Aktiviert='J' AND O.Jahr=@Jahr";
            tbd.RefreshCondition = "WHERE NUMMER=@Objekt";
            tbd.TableId = 0;
            tbd.PrimaryKey = "Objekt";
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            tbd.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Route", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@Kehrdatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            tbd.ParameterCreated = true;


            // Counts active objects of one year that are members of a pool, joining PoolObjekt to
            // Objekt on the object number.
            tbd = base.AddNewItem("COUNT_KEHRLISTE_NACH_OBJEKTPOOL");
            tbd.SqlSelect = @"SELECT     Count(*) FROM PoolObjekt PO JOIN Objekt O ON PO.Objekt=O.Nummer";
            // The year filter sits in WHERE here because the join matches on number alone; without
            // it, an object stored for several years would count once for each year.
            tbd.SqlCondition = @"WHERE (PoolId=@PoolId) AND O.Aktiviert='J' AND O.Jahr=@Jahr";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@PoolId", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;

            // Lists the objects of one pool with occupant and address data, plus PO.PoolId, so
            // each row shows which pool it came from.
            tbd = base.AddNewItem("KEHRLISTE_NACH_OBJEKTPOOL");
            // The Objekt join checks O.Jahr=@Jahr, and the WHERE clause checks it again, so @Jahr
            // must be bound for the join as well as the filter. The inner join to Pool keeps only
            // PoolObjekt rows whose PoolID has a matching Pool row.
            tbd.SqlSelect = @"SELECT  O.ID, NULL Datum, O.Jahr, O.Vonzeit, O.Biszeit, O.Mitarbeiter, 
                             O.Nummer Objekt, O.Kehrbuch, O.Letztekehrung, O.Statusid, O.Suchcode, O.Hk, O.Kunde, 
                             O.Route, O. Routekurz, O.Routenname, O.Freitext, O.Arbeitsstatus, O.Kennfarbe,
                             O.Terminstatus, O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                             P.Titel, P.Vorname, P.Name1, P.Name2, 
                             A.Strasse, P.Hnr, P.Hnrtxt, 
                             P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl, PO.PoolId
                             FROM PoolObjekt PO  
                             JOIN Pool ON PO.PoolID=Pool.ID
                             JOIN Objekt O ON PO.Objekt=O.Nummer AND O.Jahr=@Jahr
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            tbd.SqlCondition = @"WHERE (PoolId=@PoolId) AND O.Aktiviert='J' AND O.Jahr=@Jahr";
            // O.NUMMER is written with its table alias, unlike the other object refresh clauses
            // that use bare NUMMER.
            tbd.RefreshCondition = "WHERE O.NUMMER=@Objekt";
            tbd.TableId = 0;
            tbd.PrimaryKey = "Objekt";
            tbd.Parameters.Add(new SqlParameterData("@Poolid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            tbd.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Route", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@Kehrdatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            tbd.ParameterCreated = true;

            // Lists active objects of one year whose address lies on the given street, with the
            // same columns as the other object lists.
            tbd = base.AddNewItem("KEHRLISTE_NACH_STRASSE");
            tbd.SqlSelect = @"SELECT     O.ID, NULL Datum, O.Jahr, O.Vonzeit, O.Biszeit, O.Mitarbeiter, 
                             O.Nummer Objekt, O.Kehrbuch, O.Letztekehrung, O.Statusid, O.Suchcode, O.Hk, O.Kunde, 
                             O.Route, O. Routekurz, O.Routenname, O.Freitext, O.Arbeitsstatus, O.Kennfarbe, 
                             O.Terminstatus, O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                             P.Titel, P.Vorname, P.Name1, P.Name2, 
                             A.Strasse, P.Hnr, P.Hnrtxt, 
                             P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl
                             FROM Objekt O
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            // The street test is exact equality on A.Strasse with no pattern, so spelling and
            // spacing must match the stored value; @Strasse is declared with room for 150
            // characters.
            tbd.SqlCondition = @"WHERE (A.Strasse=@Strasse)
                  AND O.Aktiviert='J' AND O.Jahr=@Jahr";
            tbd.RefreshCondition = "WHERE NUMMER=@Objekt";
            tbd.TableId = 0;
            tbd.PrimaryKey = "Objekt";
            tbd.Parameters.Add(new SqlParameterData("@Strasse", DbType.String, 150));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            tbd.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Route", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@Kehrdatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            tbd.ParameterCreated = true;


            // Counts completed-work rows in the half-open date range straight from TerminErledigt,
            // without joining Objekt or filtering on activation.
            tbd = base.AddNewItem("COUNT_ERLEDIGTLISTE");
            tbd.SqlSelect = "SELECT COUNT(*) FROM TerminErledigt T";
            tbd.SqlCondition = @"WHERE T.Datum>=@VonDatum 
                        AND T.Datum<@BisDatum";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@VonDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@BisDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;

            // The list of completed work reads TerminErledigt and lines its columns up with the
            // day list's names, so rows of both lists carry the same column names.
            tbd = base.AddNewItem("ERLEDIGTLISTE");
            // T.ID is selected twice, as TerminID and as ErledigtID, and T.Datum twice, as Datum
            // and as Kehrdatum, because this table supplies all of those values. T.UText stands
            // where the day list selects T.Text. The Objekt join matches number and year, as in
            // the day list.
            tbd.SqlSelect = @"SELECT O.ID, T.Datum, T.Jahr, T.ID TerminID, T.Objekt, T.Parteiid, T.Bezeichnung, T.Termintyp, T.Mitarbeiter, 
                                         T.UText, T.ID ErledigtID, T.Monat, T.Statusid, O.Letztekehrung, T.Datum Kehrdatum, O.Statusid ObjStatusId, 
                                         O.Kehrbuch, O.Route, O. Routekurz, O.Routenname, O.Suchcode, O.Hk, O.Kunde, 
                                         O.Vonzeit, O.Biszeit, O.Freitext, O.Arbeitsstatus, O.Kennfarbe, 
                                         O.Terminstatus, O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                                         P.Titel, P.Vorname, P.Name1, P.Name2, 
                                         A.Strasse, P.Hnr, P.Hnrtxt, 
                                         P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl
                                         FROM TerminErledigt T
                                         JOIN Objekt O ON T.Objekt=O.Nummer AND O.Jahr=T.Jahr
                                         JOIN Person P ON O.Bewohner=P.ID
                                         JOIN Adresse A ON P.Adresse=A.ID
                                         JOIN Ort ON A.Ort=Ort.ID";
            // Half-open date range plus O.Aktiviert='J', the same shape as the day list's
            // condition.
            tbd.SqlCondition = @"WHERE T.Datum>=@VonDatum 
                        AND T.Datum<@BisDatum
                        AND O.Aktiviert='J'";
            // Reloads one completed row by its own id; @Erledigtid carries the TerminErledigt ID,
            // which this SELECT also exposes as TerminID and ErledigtID.
            tbd.RefreshCondition = @"WHERE T.ID=@Erledigtid";
            tbd.PrimaryKey = "ID";
            tbd.TableId = 0;
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            tbd.Parameters.Add(new SqlParameterData("@Kehrdatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@VonDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@BisDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            tbd.ParameterCreated = true;


            // Sums work time for one staff member over the half-open date range. For each
            // completed row, every service row of the same object with LetzteKehrung on or after
            // the completion date contributes Hauptzeit + Nebenzeit * GM from its tariff. Example:
            // Hauptzeit 10, Nebenzeit 2 and GM 3 add 10 + 2 * 3 = 16. When no row qualifies, SUM
            // yields NULL rather than 0.
            tbd = base.AddNewItem("ARBEITSZEIT");
            tbd.SqlSelect = @"Select SUM(T.Hauptzeit+(T.Nebenzeit*L.GM))
                  FROM Terminerledigt TE
                  JOIN Leistung L ON TE.Objekt=L.Objekt AND L.LetzteKehrung>=TE.Datum
                  JOIN Tarif T ON  L.Tarif=T.TarifNr  ";
            // Unlike the list entries, this condition does read @Mitarbeiter, so the total covers
            // only that staff member's completed rows.
            tbd.SqlCondition = @"WHERE TE.Datum>=@VonDatum AND TE.Datum<@BisDatum AND TE.Mitarbeiter=@Mitarbeiter";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@VonDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@BisDatum", DbType.DateTime));
            tbd.ParameterCreated = true;

            // Returns each object visited by the staff member in the range with its Wegzeit.
            // DISTINCT keeps one row per object and Wegzeit pair, so an object visited three times
            // in the range yields a single row, not three.
            tbd = base.AddNewItem("WEGZEIT");
            tbd.SqlSelect = @"Select DISTINCT TE.Objekt, O.Wegzeit
                    FROM Terminerledigt TE
                    JOIN Objekt O ON TE.Objekt=O.Nummer AND O.Jahr=TE.Jahr";
            // Same half-open range and staff filter as ARBEITSZEIT, so both entries cover the same
            // completed rows when given the same values.
            tbd.SqlCondition = @"WHERE TE.Datum>=@VonDatum AND TE.Datum<@BisDatum AND TE.Mitarbeiter=@Mitarbeiter";
            tbd.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.StringFixedLength, 1));
            tbd.Parameters.Add(new SqlParameterData("@VonDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@BisDatum", DbType.DateTime));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;


            // Loads the services of one object and year whose tariff belongs to the requested
            // category. The inner join to Tarif includes Kehrlistendruck='J', so services whose
            // tariff lacks that flag are left out.
            tbd = base.AddNewItem("LADELEISTUNG");
            tbd.SqlSelect = @"SELECT L.Objekt, L.Kehrung, L.Kehrtag, T.Kategorie, T.MobilePflicht 
                  FROM Leistung L
                  JOIN Tarif T ON L.Tarif=T.TarifNr AND T.Kehrlistendruck='J'";
            tbd.SqlCondition = @"WHERE T.Kategorie=@Kategorie AND L.Objekt=@Objekt AND L.Jahr=@Jahr";
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Kategorie", DbType.String, 40));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;

            // Same tariff filter as LADELEISTUNG, but the services are selected for one Partei of
            // the object instead of a tariff category, and L.ParteiId is returned as well.
            tbd = base.AddNewItem("LADELEISTUNGZUPARTEI");
            tbd.SqlSelect = @"SELECT L.Objekt, L.ParteiId, L.Kehrung, L.Kehrtag, T.Kategorie, T.MobilePflicht 
                  FROM Leistung L
                  JOIN Tarif T ON L.Tarif=T.TarifNr AND T.Kehrlistendruck='J'";
            tbd.SqlCondition = @"WHERE L.Parteiid=@Parteiid AND L.Objekt=@Objekt AND L.Jahr=@Jahr";
            tbd.Parameters.Add(new SqlParameterData("@Objekt",DbType.String,10));
            tbd.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            tbd.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tbd.ParameterCreated = true;

            // Finds the next open appointment for an object: Termintyp equal to 1, no ErledigtID,
            // and a date on or after @Datum. ORDER BY Datum together with Limit 1 keeps only the
            // earliest match, and no row comes back if none qualifies.
            tbd = base.AddNewItem("LADETERMINE");
            tbd.SqlSelect = @"Select Datum, Jahr, Termintyp, VonZeit, Biszeit, Zeit, Bezeichnung, Text, DatumAlt FROM Termin";
            tbd.SqlCondition = "WHERE Objekt=@Objekt AND Datum>=@Datum AND ErledigtID IS NULL AND Termintyp=1";
            tbd.SqlOrder = "ORDER BY Datum";
            // This is the only entry in the constructor that assigns DbInfo, and it is also the
            // only one that sets a row Limit.
            tbd.DbInfo=DbInfo;
            tbd.Limit = 1;
            tbd.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tbd.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            tbd.ParameterCreated = true;

            // Loads one Partei by its ID together with the name fields of its linked person.
            tbd = base.AddNewItem("LADEPARTEI");
            tbd.SqlSelect = @"Select W.LfdNr, W.Stiege, W.Geschoss, W.WgsNr, W.Kunde, P.Titel, P.Vorname, P.Name1
                  FROM Partei W
                  JOIN Person P ON W.Person=P.ID";
            tbd.SqlCondition = @"WHERE W.ID=@Parteiid";
            tbd.Parameters.Add(new SqlParameterData("@Parteiid",DbType.Int32));
            tbd.ParameterCreated = true;

            // Lists every Partei of one object for one year, sorted by LfdNr.
            tbd = base.AddNewItem("LADEPARTEIENZUOBJEKT");
            // Person, Adresse and Ort are left joins, so a Partei without a linked person still
            // appears, with null name, address and phone columns. COALESCE(W.Kunde, O.Kunde) uses
            // the Partei's Kunde and falls back to the object's only when it is null. Freitext
            // comes from the Partei row, not the object.
            tbd.SqlSelect = @"SELECT     O.ID, W.ID ParteiID, W.Stiege, W.Geschoss, W.WgsNr, W.Lfdnr,
                             NULL Datum, O.Vonzeit, O.Biszeit, O.Mitarbeiter, 
                             O.Nummer Objekt, O.Kehrbuch, O.Letztekehrung, O.Statusid, O.Suchcode, O.Hk, COALESCE(W.Kunde, O.Kunde) Kunde,
                             O.Route, O. Routekurz, O.Routenname, W.Freitext, O.Arbeitsstatus, O.Kennfarbe, 
                             O.Terminstatus, O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7, 
                             P.Titel, P.Vorname, P.Name1, P.Name2, 
                             A.Strasse, P.Hnr, P.Hnrtxt, 
                             P.Tel1, P.Tel2, P.Tel3, P.Smsindex, Ort.Vorwahl
                             FROM Objekt O
                             JOIN Partei W ON O.Nummer=W.Objekt
                             LEFT JOIN Person P ON W.Person=P.ID
                             LEFT JOIN Adresse A ON P.Adresse=A.ID
                             LEFT JOIN Ort ON A.Ort=Ort.ID";
            // The year filter applies to Objekt only; the Partei join matches on the object number
            // alone, so W.Objekt=@Objekt and O.Jahr=@Jahr together pick the object row for that
            // year.
            tbd.SqlCondition = @"WHERE W.Objekt=@Objekt AND O.Jahr=@Jahr";
            tbd.SqlOrder="ORDER BY W.LfdNr";
            tbd.Parameters.Add(new SqlParameterData("@Objekt",DbType.String,10));
            tbd.Parameters.Add(new SqlParameterData("@Jahr",DbType.Int16));
            tbd.ParameterCreated = true;
        }
    }
}
