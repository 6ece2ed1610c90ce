/*
 * Registers named SQL table descriptions for objects, parties, customers, SEPA mandates,
 * companies, route appointments, appointments and lookup lists. Each description holds some of:
 * select text, an optional filter and order, a key column, a numeric table id, update and insert
 * statements, and typed parameters. The constructor builds every description in turn by calling
 * AddNewItem and filling in the description it returns. OBJEKT also attaches a follow-up statement
 * that copies its time window onto the object's appointments, and ObjektConditionDelegate decides
 * when it runs. Two public SQL constants add objects to a pool and remove them from it, outside
 * these descriptions.
 */
using System.Data;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Tables
{
    /// <summary>
    /// Collection of table descriptions built entirely in the constructor; beyond that it adds only
    /// the two pool statements and the condition callback.
    /// </summary>
    public class TablesObjektLegacy : TableCollection
    {
        /// <summary>
        /// Each block reuses the local td. AddNewItem returns the new description, and every
        /// assignment up to the next AddNewItem call configures that one. Moving a line across a
        /// block boundary therefore attaches it to the wrong table.
        /// </summary>
        public TablesObjektLegacy()
        {
            TableDescription td = AddNewItem("OBJEKT");
            // Inner joins to Person, Adresse and Ort mean that an object whose Bewohner, address
            // or place row is missing returns no row at all. O.Nummer is exposed under the alias
            // Objekt, and the filter is written into the select itself rather than held in
            // SqlCondition, so one object number is read for one year.
            td.SqlSelect = @"SELECT 
                             O.Nummer Objekt, O.Kunde, O.Mitarbeiter, O.Suchcode, O.Firma, O.Preisklasse, O.Hk, O.Jahr, 
                             O.Freitext, O.Text, O.Vereinbarung, O.Objekttyp, O.Kehrkarte, O.Vonzeit, O.Biszeit, O.Wunschtag,
                             O.Kehrbuch, O.ID, O.Bewohner, O.Letztekehrung, O.Statusid, O.Messung, 
                             P.Anrede, P.Titel, P.Vorname, P.Name1, P.Name2, P.Name3, 
                             A.Strasse, P.Hnr, P.Hnrtxt, Ort.PLZ, Ort.Ort, Ort.Vorwahl,
                             P.Tel1, P.Tel2, P.Tel3, P.Fax, P.EMail, P.Www, 
                             O.Route, O.Routekurz, O.RoutenName,
                             O.Arbeitsstatus, O.Terminstatus, O.AbrMonat, O.ObjGebMonat, O.ObjGeb, O.Pauschalbetrag, O.Modus, O.Aufnahme,
                             O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7,
                             O.Mitarbeiternotiz
                             FROM Objekt O
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID
                             WHERE O.Nummer=@Objekt AND O.Jahr=@Jahr";
            // Names the alias Objekt from the select; the database column behind it is Nummer,
            // which the update filters on.
            td.PrimaryKey = "Objekt";
            td.TableId = 1048;
            // Writes back only the editable object fields; columns read from Person, Adresse and
            // Ort are not saved here. The WHERE uses Nummer alone, so the year that narrowed the
            // select plays no part in the update.
            td.SqlUpdate = @"UPDATE Objekt SET Freitext=@Freitext, Vereinbarung=@Vereinbarung, Mitarbeiternotiz=@Mitarbeiternotiz, Wunschtag=@Wunschtag,
                                    Vonzeit=@Vonzeit, Biszeit=@Biszeit, Bewohner=@Bewohner,
                                    Arbeitsstatus=@Arbeitsstatus, Terminstatus=@Terminstatus, Statusid=@Statusid, Letztekehrung=@Letztekehrung, 
                                    Aufnahme=@Aufnahme, 
                                    Letztertermin1=@Letztertermin1, Letztertermin2=@Letztertermin2, Letztertermin3=@Letztertermin3, 
                                    Letztertermin4=@Letztertermin4, Letztertermin5=@Letztertermin5, Letztertermin6=@Letztertermin6, Letztertermin7=@Letztertermin7 
                  WHERE Nummer=@Objekt";

            // Key parameters for the select: the object number as a string of up to 10 characters
            // and the year as a 16-bit integer.
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            

            // Update parameters. Freitext is limited to 1024 characters, and Vereinbarung and
            // Mitarbeiternotiz to 8192 each, while the seven Letztertermin slots, Letztekehrung
            // and Aufnahme are date-time values.
            td.Parameters.Add(new SqlParameterData("@Freitext", DbType.String, 1024));
            td.Parameters.Add(new SqlParameterData("@Vereinbarung", DbType.String, 8192));
            td.Parameters.Add(new SqlParameterData("@Mitarbeiternotiz", DbType.String, 8192));
            td.Parameters.Add(new SqlParameterData("@Vonzeit", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Biszeit", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Wunschtag", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Bewohner", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            // The two status strings are capped at 12 and 7 characters respectively.
            td.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            td.Parameters.Add(new SqlParameterData("@Letztekehrung", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Aufnahme", DbType.DateTime));
            td.ParameterCreated = true;
             
            // Follow-up statement that copies the object's Vonzeit and Biszeit onto every Termin
            // row of the same object. It is tied to RecordBase.UpdateStates.Update and gated by
            // ObjektConditionDelegate, so appointments are rewritten only when one of the two time
            // fields changed. For example, a save that changed only Freitext makes the delegate
            // return false and leaves Termin untouched.
            td.SqlExecute.Add(new SqlExecute("UPDATE Termin SET VonZeit=@Vonzeit, BisZeit=@BisZeit \r\n" +
                                                 "                                                 WHERE Objekt=@Objekt", RecordBase.UpdateStates.Update, 1, ObjektConditionDelegate));

            // Object data seen through one party of the object. Party columns replace the object's
            // where the party has them: W.Freitext, W.Person as Bewohner and W.ID as ParteiID.
            // COALESCE takes the party's customer when it is set, so a party with Kunde NULL shows
            // the object's Kunde. Person, Adresse and Ort are left joins here, so unlike OBJEKT, a
            // party without a person still returns a row with those columns NULL.
            td = AddNewItem("PARTEIOBJEKT");
            td.SqlSelect = @"SELECT 
                             W.Objekt,  COALESCE(W.Kunde, O.Kunde) Kunde, W.ID ParteiID, W.Stiege, W.Geschoss, W.Wgsnr, W.LfdNr,
                             O.Mitarbeiter, O.Suchcode, O.Firma, O.Preisklasse, O.Hk, O.Jahr, 
                             W.Freitext, O.Text, O.Vereinbarung, O.Objekttyp, O.Kehrkarte, O.Vonzeit, O.Biszeit, O.Wunschtag,
                             O.Kehrbuch, O.ID, W.Person Bewohner, O.Letztekehrung, O.Statusid, O.Messung, 
                             P.Anrede, P.Titel, P.Vorname, P.Name1, P.Name2, P.Name3, 
                             A.Strasse, P.Hnr, P.Hnrtxt, Ort.PLZ, Ort.Ort, Ort.Vorwahl,
                             P.Tel1, P.Tel2, P.Tel3, P.Fax, P.EMail, P.Www, 
                             O.Route, O.Routekurz, O.RoutenName,
                             O.Arbeitsstatus, O.Terminstatus, O.AbrMonat, O.ObjGebMonat, O.ObjGeb, O.Pauschalbetrag, O.Modus, O.Aufnahme,
                             O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7
                             FROM Partei W
                             JOIN Objekt O ON W.Objekt=O.Nummer
                             LEFT JOIN Person P ON W.Person=P.ID
                             LEFT JOIN Adresse A ON P.Adresse=A.ID
                             LEFT JOIN Ort ON A.Ort=Ort.ID";
            // The filter is held in SqlCondition and uses object number, year and party id
            // together, so the party id picks a single party of the object.
            td.SqlCondition = "WHERE W.Objekt=@Objekt AND O.Jahr=@Jahr AND W.ID=@Parteiid";
            // The key is the object number, not the party id, which matches the update below that
            // writes to Objekt.
            td.PrimaryKey = "Objekt";
            // Only the status and appointment-date fields are written, and they go to the Objekt
            // table. A change saved through a party row therefore updates the object for all its
            // parties. Party columns such as Freitext or Bewohner are not written by this
            // description.
            td.SqlUpdate = @"UPDATE Objekt SET Arbeitsstatus=@Arbeitsstatus, Terminstatus=@Terminstatus, Statusid=@Statusid, Letztekehrung=@Letztekehrung, 
                                    Letztertermin1=@Letztertermin1, Letztertermin2=@Letztertermin2, Letztertermin3=@Letztertermin3, 
                                    Letztertermin4=@Letztertermin4, Letztertermin5=@Letztertermin5, Letztertermin6=@Letztertermin6, Letztertermin7=@Letztertermin7 
                  WHERE Nummer=@Objekt";

            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
            td.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
            td.Parameters.Add(new SqlParameterData("@Letztekehrung", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
            td.ParameterCreated = true;
            
            // Customer with its linked person, address and SEPA mandate. All joins are left joins,
            // so a customer with no person or no mandate still returns one row, with those columns
            // NULL.
            td = AddNewItem("KUNDE");
            td.SqlSelect = @"SELECT 
                             K.ID, K.Nummer Kunde, K.Zahlungsart, K.Person, K.MandatId, K.Rabatt, K.Saldo,
                             P.Anrede, P.Titel, P.Vorname, P.Name1, P.Name2, P.Name3, P.Email, P.Email2, P.Emailpermission,
                             A.Strasse, P.Hnr, P.Hnrtxt, Ort.PLZ, Ort.Ort, Ort.Vorwahl,
                             P.Tel1, P.Tel2, P.Tel3, P.Fax, P.EMail, P.Www, SP.Iban, SP.BIC, SP.DatumUnterschrift
                             FROM Kunde K 
                             LEFT JOIN Person P ON K.Person=P.ID
                             LEFT JOIN Adresse A ON P.Adresse=A.ID
                             LEFT JOIN Ort ON A.Ort=Ort.ID
                             LEFT JOIN SEPAMandat SP ON K.MandatID=SP.ID";
            td.SqlCondition = "WHERE K.Nummer=@Kunde";
            td.PrimaryKey = "Kunde";
            td.TableId = 1034;
            // Saving changes only the customer's person link, payment type and mandate link; the
            // mandate's own details are written through SEPAMANDAT.
            td.SqlUpdate = @"UPDATE Kunde SET Person=@Person, Zahlungsart=@Zahlungsart, MandatId=@Mandatid WHERE Nummer=@Kunde";

            td.Parameters.Add(new SqlParameterData("@Kunde", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Person", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Zahlungsart", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Mandatid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Email", DbType.String, 80));
            td.Parameters.Add(new SqlParameterData("@Emailpermission", DbType.Int16));
            td.ParameterCreated = true;
            
            // SEPA mandate rows addressed by Id. The insert lists Id explicitly, so the record
            // must already carry its Id before it is inserted; this statement generates no value.
            td = AddNewItem("SEPAMANDAT");
            td.SqlSelect = @"SELECT ID, DatumUnterschrift, IBAN, BIC, Vertrag,
                         Name, Adresse, Plz, Ort
                         FROM SepaMandat";
            td.SqlCondition = "WHERE Id=@Id";
            td.PrimaryKey = "Id";
            td.TableId = 81;
            td.SqlUpdate = @"UPDATE SepaMandat SET DatumUnterschrift=@DatumUnterschrift, IBAN=@Iban, BIC=@Bic, Vertrag=@Vertrag,
                                    Name=@Name, Adresse=@Adresse, Plz=@Plz, Ort=@Ort
                             WHERE ID=@Id";
            td.SqlInsert = @"INSERT INTO SepaMandat (Id, DatumUnterschrift, IBAN, BIC, Vertrag, Name, Adresse, Plz, Ort) 
                                            VALUES (@Id, @Datumunterschrift, @Iban, @Bic, @Vertrag, @Name, @Adresse, @Plz, @Ort)";

            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Kunde", DbType.String, 10));
            // An IBAN is at most 34 characters under its standard, which sets this length. Vertrag
            // is passed as binary data, and Plz and Ort are limited to 6 and 40 characters.
            td.Parameters.Add(new SqlParameterData("@Iban", DbType.String, 34));
            td.Parameters.Add(new SqlParameterData("@Bic", DbType.String, 18));
            td.Parameters.Add(new SqlParameterData("@Datumunterschrift", DbType.Date));
            td.Parameters.Add(new SqlParameterData("@Vertrag", DbType.Binary));
            td.Parameters.Add(new SqlParameterData("@Name", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Adresse", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Plz", DbType.String, 6));
            td.Parameters.Add(new SqlParameterData("@Ort", DbType.String, 40));
            td.ParameterCreated = true;
            
            // Company with its contact person and address. The inner joins drop a company that
            // lacks a complete person and address, and with no update or insert set, this
            // description only reads.
            td = AddNewItem("FIRMA");
            td.SqlSelect = @"SELECT F.Bezeichnung, F.DVRNR, F.UIDNR, F.CreditorID, 
                             P.Anrede, P.Titel, P.Vorname, P.Name1, P.Name2, P.Name3, 
                             A.Strasse, P.Hnr, P.Hnrtxt, Ort.PLZ, Ort.Ort, Ort.Vorwahl,
                             P.Tel1, P.Tel2, P.Tel3, P.Fax, P.EMail, P.Www
                             FROM Firma F 
                             JOIN Person P ON F.Person=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            td.SqlCondition = "WHERE F.Bezeichnung=@Bezeichnung";
            td.PrimaryKey = "Bezeichnung";
            td.TableId = 24;
            td.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.Int16));
            td.ParameterCreated = true;
            
            // Appointments for one route and one single-character Mitarbeiter, with the filter
            // inside the select. Neither a key, a table id, an update nor an insert is set.
            td = AddNewItem("ROUTENTERMINE");
            td.SqlSelect = @"SELECT * FROM Route_Termine WHERE Route=@Route AND Mitarbeiter=@Mitarbeiter";
            td.Parameters.Add(new SqlParameterData("@Route", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
            td.ParameterCreated = true;

           
            // Completion records for appointments; SqlCondition restricts them to those of one
            // object.
            td = AddNewItem("TERMINERLEDIGT");
            td.SqlSelect = @"SELECT * FROM TerminErledigt";
            td.SqlCondition = "WHERE Objekt=@Objekt";
            td.TableId = 1104;
            // The insert always stores the literal 'J' in Locked rather than taking it from a
            // parameter, while the update below writes Locked from @Locked.
            td.SqlInsert = @"INSERT INTO TerminErledigt (ID, Objekt, Parteiid, Datum, Jahr, Mitarbeiter, Zeit, Termintyp, Statusid, Monat, ReferenzId, Unterschrift, Unterschrift2, Unterschrift3, UText, ZText, Bemerkung, Locked)
                                    VALUES  (@Id, @Objekt, @Parteiid, @Datum, @Jahr, @Mitarbeiter, @Zeit, @Termintyp, @Statusid, @Monat, @ReferenzId, @Unterschrift, @Unterschrift2, @Unterschrift3, @Utext, @Ztext, @Bemerkung, 'J')";
            // Rewrites a whole completion record found by ID, including the three binary
            // Unterschrift columns and the text fields.
            td.SqlUpdate = @"UPDATE TERMINERLEDIGT SET
							ID=@Id, OBJEKT=@Objekt, DATUM=@Datum, JAHR=@Jahr, MITARBEITER=@Mitarbeiter, ZEIT=@Zeit, 
                            TERMINTYP=@Termintyp, STATUSID=@Statusid, MONAT=@Monat, UNTERSCHRIFT=@Unterschrift, BEMERKUNG=@Bemerkung, 
                            REFERENZID=@Referenzid, LOCKED=@Locked, UTEXT=@Utext, AUFGABENID=@Aufgabenid, 
                            PARTEIID=@Parteiid, STRINGFELD=@Stringfeld, BEZEICHNUNG=@Bezeichnung, ZTEXT=@Ztext, 
                            RECHID=@Rechid, RECHSTAT=@Rechstat, ARCHIVID=@Archivid, PDFID=@Pdfid, UNTERSCHRIFT2=@Unterschrift2, UNTERSCHRIFT3=@Unterschrift3
							WHERE ID=@Id";
            td.PrimaryKey = "ID";
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
            td.Parameters.Add(new SqlParameterData("@Zeit", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Termintyp", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Unterschrift", DbType.Binary));
            td.Parameters.Add(new SqlParameterData("@Unterschrift2", DbType.Binary));
            td.Parameters.Add(new SqlParameterData("@Unterschrift3", DbType.Binary));
            td.Parameters.Add(new SqlParameterData("@Utext", DbType.String, 1024));
            td.Parameters.Add(new SqlParameterData("@Ztext", DbType.String, 1024));
            td.Parameters.Add(new SqlParameterData("@Bemerkung", DbType.String, 255));
            td.ParameterCreated = true;
            
            // Appointment rows of one object, with the filter inside the select and no update set.
            // The insert writes only the scheduling columns; Vonzeit, BisZeit and Text are written
            // by the PFLICHTTERMIN insert instead.
            td = AddNewItem("TERMIN");
            td.SqlSelect = @"SELECT ID, Objekt, Datum, Jahr, Mitarbeiter, Termintyp, Monat
                             FROM Termin WHERE Objekt=@Objekt";
            td.TableId = 1103;
            td.SqlInsert = @"INSERT INTO Termin (ID, Objekt, Datum, Jahr, Mitarbeiter, Termintyp, Monat)
                                        VALUES  (@Id, @Objekt, @Datum, @Jahr, @Mitarbeiter, @Termintyp, @Monat)";
            td.PrimaryKey = "ID";
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
            td.Parameters.Add(new SqlParameterData("@Termintyp", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            td.ParameterCreated = true;
            
            // Second description over the Termin table; it is registered under its own name and
            // points at TERMIN through Tablename.
            td = AddNewItem("PFLICHTTERMIN");
            td.Tablename = "TERMIN";
            td.SqlSelect = @"SELECT T.ID, T.Objekt, T.Datum, T.Jahr, T.Bezeichnung, T.ReferenzID, T.Mitarbeiter, T.Termintyp,  
                         T.Text, T.ErledigtID, T.Monat, T.Vonzeit, T.BisZeit, T.Text
                 FROM Termin T";
            // Open appointments after a given date. The comparison is strict, so an appointment
            // dated exactly @Datum is excluded, and any appointment with ErledigtID set is left
            // out. With the date order below, the first row is the earliest open appointment after
            // @Datum.
            td.SqlCondition = "WHERE T.Objekt=@Objekt AND T.Datum>@Datum AND T.ErledigtID IS NULL";
            td.SqlOrder = "ORDER BY T.Datum";
            td.PrimaryKey = "ID";
            // Rescheduling changes only the date and the Mitarbeiter of one appointment, found by
            // ID.
            td.SqlUpdate = "UPDATE Termin SET Datum=@Datum, Mitarbeiter=@Mitarbeiter WHERE ID=@Id";
            td.SqlInsert = @"INSERT INTO Termin (ID, Objekt, Datum, Jahr, Vonzeit, BisZeit, Monat, Mitarbeiter, Termintyp, Text)
                             VALUES (@Id, @Objekt, @Datum, @Jahr, @Vonzeit, @BisZeit, @Monat, @Mitarbeiter, @Termintyp, @Text)";
            td.TableId = 1073;
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Vonzeit", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Biszeit", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
            td.Parameters.Add(new SqlParameterData("@Termintyp", DbType.Int16));
            td.Parameters.Add(new SqlParameterData("@Text", DbType.String, 255));
            td.ParameterCreated = true;

            // Lookup list from Eingabe filtered by a fixed Typ value, with Wert exposed as Name
            // and sorted by it. It declares no parameters and no key.
            td = AddNewItem("OBJEKTTYPEN");
            td.SqlSelect = @"SELECT Wert Name, Kennung FROM Eingabe";
            td.SqlCondition = "WHERE Typ=18";
            td.SqlOrder = "ORDER BY Wert";

            // Another Eingabe lookup, this time with the filter inside the select and ID as the
            // key.
            td = AddNewItem("INFO_UNTERSCHRIFT");
            td.SqlSelect = @"SELECT ID, Wert NAME, Kennung
                             FROM Eingabe
                             WHERE Typ=100";
            td.PrimaryKey = "ID";
             
        }

        /// <summary>
        /// Uses INSERT OR IGNORE, as in SQLite, so a row that would break a constraint on
        /// PoolObjekt is skipped without an error instead of failing the statement.
        /// </summary>
        public const string SQL_OBJEKTTOPOOL = "INSERT OR IGNORE INTO PoolObjekt(ID, PoolID, Objekt) VALUES (@Id, @PoolId, @Objekt)";
        
        /// <summary>
        /// Removes an object from one pool, matched by pool and object number rather than by the
        /// row Id given at insert.
        /// </summary>
        public const string SQL_DELETEOBJEKTFROMPOOL = "DELETE FROM PoolObjekt WHERE PoolID=@PoolId AND Objekt=@Objekt";

        /// <summary>
        /// Condition for the Termin follow-up statement registered on OBJEKT. It returns true when
        /// Vonzeit or Biszeit appears among the record's changed field names. For example, changes
        /// to Freitext and Biszeit fail the first check and pass the second, giving true, while a
        /// record with neither name gives false.
        /// </summary>
        bool ObjektConditionDelegate(IRecBase record)
        {
            if (record.ChangedRecords.Contains("Vonzeit"))
                return true;
            if (record.ChangedRecords.Contains("Biszeit"))
                return true;
            return false;
        }
    }
}
