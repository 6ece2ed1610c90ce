/*
 * Declares SQL metadata for several tables. Each description holds a select statement, an optional
 * WHERE clause and ORDER BY kept apart from it, update and insert statements, a primary key column
 * name, and typed parameter definitions named after the @ placeholders. TablesPersonLegacy and
 * TablesSuche configure, in their constructors, the description returned by AddNewItem for each
 * table name. TablesAppChim builds descriptions directly and returns them from static methods.
 * Several descriptions reuse the same join chain from Person through Adresse to Ort to attach a
 * street and place to a person.
 */
using System;
using MeldaVex.DBConnection;
using LorleVel;

namespace AlvaDor.Engine.Tables
{
    /// <summary>
    /// Groups the address, place, person, party and phone-list descriptions; all setup happens in
    /// the constructor, so nothing needs calling after construction.
    /// </summary>
    public class TablesPersonLegacy : TableCollection
    {
        public TablesPersonLegacy()
        {
            #region Adressen
            // Addresses are listed per postal code: the join to Ort exists only to filter on
            // Ort.Plz, while A.* returns the address columns, so the result is every street with
            // that postal code, sorted by street name.
            TableDescription d = AddNewItem("ADRESSE");
            d.TableId = 2;
            d.SqlSelect = @"SELECT A.*
                             FROM Adresse A
                             JOIN Ort ON A.Ort=Ort.ID
                             WHERE Ort.Plz=@Plz
                             ORDER BY STRASSE";
            d.PrimaryKey = "ID";
            // @Ort here is the Int32 id of an Ort row, written into Adresse.Ort, the same column
            // the select joins on.
            d.SqlUpdate = "UPDATE Adresse SET Strasse=@Strasse, Ort=@Ort WHERE ID=@Id";
            d.SqlInsert = "INSERT INTO Adresse (ID, Strasse, Ort) VALUES (@Id, @Strasse, @Ort)";
            d.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Plz", System.Data.DbType.String, 6));
            d.Parameters.Add(new SqlParameterData("@Ort", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Strasse", System.Data.DbType.String, 255));
            d.ParameterCreated = true;
            #endregion

            #region Ort
            // No SqlCondition is set, so the select as written returns every place, ordered by
            // postal code.
            d = AddNewItem("ORT");
            d.TableId = 54;
            d.SqlSelect = @"SELECT ID, PLZ, Ort, Vorwahl
                             FROM Ort
                             ORDER BY PLZ";
            d.PrimaryKey = "ID";
            d.SqlUpdate = "UPDATE Ort SET Plz=@Plz, Ort=@Ort, Vorwahl=@Vorwahl WHERE ID=@Id";
            // The insert writes Staat as the fixed literal 'A' rather than a parameter, and the
            // update leaves Staat out, so this description gives no way to change it.
            d.SqlInsert = "INSERT INTO Ort(Id, PLZ, Staat, Ort, Vorwahl) VALUES (@Id, @Plz, 'A', @Ort, @Vorwahl)";
            d.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Plz", System.Data.DbType.String, 6));
            d.Parameters.Add(new SqlParameterData("@Ort", System.Data.DbType.String, 40));
            d.Parameters.Add(new SqlParameterData("@Vorwahl", System.Data.DbType.String, 20));
            d.ParameterCreated = true;
            #endregion

            #region Person
            // The person select joins Adresse and Ort so each row carries its street and place;
            // since these are inner joins, a person whose address or whose address's Ort has no
            // matching row is not returned.
            d = AddNewItem("PERSON");
            d.TableId = 57;
            // A.Ort is aliased OrtId so the address's foreign key does not share a name with
            // Ort.Ort, the place name, in the result set.
            d.SqlSelect = @"SELECT P.ID, P.Name1, P.Name2, P.Name3, P.Adresse,
                             P.Tel1, P.Tel2, P.Tel3, P.Email, P.Fax, 
                             P.Anrede, P.Titel, P.Vorname, P.Hnr, P.HnrTxt, P.Www, P.SmsIndex, 
                             A.Strasse, A.Ort OrtId, Ort.PLZ, Ort.Ort, Ort.Vorwahl
                             FROM Person P
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            // The condition is kept apart from SqlSelect; combined, they fetch one person by id,
            // e.g. @Id 5 yields at most the row with P.ID 5.
            d.SqlCondition = @"WHERE P.ID=@Id";
            d.PrimaryKey = "ID";
            // Update and insert write only Person columns; Strasse, PLZ, Ort and Vorwahl from the
            // joins are not written here, and the address link changes only through @Adresse.
            d.SqlUpdate = @"UPDATE Person SET
                                    Anrede=@Anrede, Titel=@Titel, Vorname=@Vorname, 
                                    Name1=@Name1, Name2=@Name2, Name3=@Name3, 
                                    Hnr=@Hnr, Hnrtxt=@Hnrtxt, Adresse=@Adresse,
                                    Tel1=@Tel1, Tel2=@Tel2, Tel3=@Tel3, Fax=@Fax, EMail=@Email, Www=@Www, SmsIndex=@Smsindex
                             WHERE Id=@Id";
            d.SqlInsert = @"INSERT INTO Person (Id, Anrede, Titel, Vorname, 
                                    Name1, Name2, Name3, 
                                    Hnr, Hnrtxt, Adresse,
                                    Tel1, Tel2, Tel3, Fax, EMail, Www, Smsindex)
                               VALUES (@Id, @Anrede, @Titel, @Vorname, 
                                       @Name1, @Name2, @Name3, 
                                       @Hnr, @Hnrtxt, @Adresse,
                                       @Tel1, @Tel2, @Tel3, @Fax, @Email, @Www, @Smsindex)";
            d.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Adresse", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Anrede", System.Data.DbType.String, 255));
            d.Parameters.Add(new SqlParameterData("@Titel", System.Data.DbType.String, 255));
            d.Parameters.Add(new SqlParameterData("@Vorname", System.Data.DbType.String, 40));
            d.Parameters.Add(new SqlParameterData("@Name1", System.Data.DbType.String, 40));
            d.Parameters.Add(new SqlParameterData("@Name2", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Name3", System.Data.DbType.String, 255));
            d.Parameters.Add(new SqlParameterData("@Hnr", System.Data.DbType.Int16));
            d.Parameters.Add(new SqlParameterData("@Hnrtxt", System.Data.DbType.String, 40));
            d.Parameters.Add(new SqlParameterData("@Tel1", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Tel2", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Tel3", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Smsindex", System.Data.DbType.Int16));
            d.Parameters.Add(new SqlParameterData("@Fax", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Email", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Email2", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Emailpermission", System.Data.DbType.Int16));
            d.Parameters.Add(new SqlParameterData("@Www", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Plz", System.Data.DbType.String, 6));
            d.Parameters.Add(new SqlParameterData("@Ort", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Strasse", System.Data.DbType.String, 255));
            d.ParameterCreated = true;
            #endregion

            #region Partei
            // Partei rows are the anchor: the LEFT JOINs keep a party whose Person, Adresse or Ort
            // is missing, with NULL in those columns, so a party with Person NULL still appears
            // with only its own W.* values filled.
            d = AddNewItem("PARTEI");
            d.TableId = 56;
            d.SqlSelect = @"SELECT W.*, 
                             P.Name1, P.Name2, P.Name3, P.Adresse,
                             P.Tel1, P.Tel2, P.Tel3, P.Smsindex, P.Email, P.Fax, 
                             P.Anrede, P.Titel, P.Vorname, P.Hnr, P.HnrTxt, P.Www,
                             A.Strasse, A.Ort OrtId, Ort.PLZ, Ort.Ort, Ort.Vorwahl
                             FROM Partei W
                             LEFT JOIN Person P ON W.Person=P.ID
                             LEFT JOIN Adresse A ON P.Adresse=A.ID
                             LEFT JOIN Ort ON A.Ort=Ort.ID";

            d.PrimaryKey = "ID";
            // Together with SqlOrder, the condition lists all parties of one Objekt in LfdNr
            // order.
            d.SqlCondition = @"WHERE Objekt=@Objekt";
            d.SqlOrder = "ORDER BY LfdNr";
            // The update omits Objekt, so a party stays attached to the object it was inserted
            // with; of the person data, only the @Person link is written here.
            d.SqlUpdate = @"UPDATE Partei SET 
                                    Stiege=@Stiege, Geschoss=@Geschoss, Wgsnr=@Wgsnr, Person=@Person,
                                    Lfdnr=@Lfdnr, Kehrkarte=@Kehrkarte
                             WHERE  Id=@Id";
            d.SqlInsert = @"INSERT INTO Partei (Id, Objekt, Stiege, Geschoss, Wgsnr, Person,
                                                 Lfdnr, Kehrkarte)
                                        VALUES  (@Id, @Objekt, @Stiege, @Geschoss, @Wgsnr, @Person,
                                                 @Lfdnr, @Kehrkarte)";
            d.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Person", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Objekt", System.Data.DbType.String, 10));
            d.Parameters.Add(new SqlParameterData("@Stiege", System.Data.DbType.String, 10));
            d.Parameters.Add(new SqlParameterData("@Geschoss", System.Data.DbType.String, 10));
            d.Parameters.Add(new SqlParameterData("@Wgsnr", System.Data.DbType.String, 10));
            d.Parameters.Add(new SqlParameterData("@Lfdnr", System.Data.DbType.Int16));
            d.Parameters.Add(new SqlParameterData("@Kehrkarte", System.Data.DbType.String, 1));
            d.Parameters.Add(new SqlParameterData("@Adresse", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Anrede", System.Data.DbType.String, 255));
            d.Parameters.Add(new SqlParameterData("@Titel", System.Data.DbType.String, 255));
            d.Parameters.Add(new SqlParameterData("@Vorname", System.Data.DbType.String, 40));
            d.Parameters.Add(new SqlParameterData("@Name1", System.Data.DbType.String, 40));
            d.Parameters.Add(new SqlParameterData("@Name2", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Name3", System.Data.DbType.String, 255));
            d.Parameters.Add(new SqlParameterData("@Hnr", System.Data.DbType.Int16));
            d.Parameters.Add(new SqlParameterData("@Hnrtxt", System.Data.DbType.String, 40));
            d.Parameters.Add(new SqlParameterData("@Tel1", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Tel2", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Tel3", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Fax", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Email", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Www", System.Data.DbType.String, 80));
            d.Parameters.Add(new SqlParameterData("@Plz", System.Data.DbType.String, 6));
            d.Parameters.Add(new SqlParameterData("@Ort", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Strasse", System.Data.DbType.String, 255));
            d.ParameterCreated = true;
            #endregion

            #region Telefon
            // Builds one row per object combining three people: the Bewohner (columns prefixed O),
            // the person behind the Kunde (K) and the Besitzer (E), each with phone numbers, a
            // display name and a one-line address. Bewohner and Kunde are inner joins, so an
            // object missing either yields no row; Besitzer is left-joined, so the E columns are
            // NULL when none is set.
            d = AddNewItem("TELEFON");
            // Names join Name1 and Vorname with a space: Name1 'X' and Vorname 'Y' give 'X Y',
            // while a NULL Vorname makes ' '+NULL NULL, which COALESCE turns into '', giving just
            // 'X'. Addresses use the same pattern for Hnr and HnrTxt; the CAST to NCHAR(10) pads
            // the house number to ten characters, and a NULL Strasse, PLZ or Ort makes the whole
            // address NULL.
            d.SqlSelect = @"SELECT O.Nummer Objekt, 
                            OO.Vorwahl OVorwahl, P.Tel1 OTel1, P.Tel2 OTel2, P.Tel3 OTel3, P.Name1 + COALESCE(' '+P.Vorname, '') OName,
                            OK.Vorwahl KVorwahl, PK.Tel1 KTel1, PK.Tel2 KTel2, PK.Tel3 KTel3, PK.Name1 + COALESCE(' '+PK.Vorname, '') KName,
                            OE.Vorwahl EVorwahl, PE.Tel1 ETel1, PE.Tel2 ETel2, PE.Tel3 ETel3, PE.Name1 + COALESCE(' '+PE.Vorname, '') EName,
                            A.Strasse+COALESCE(' '+CAST(P.Hnr As NCHAR(10)), '')+COALESCE(P.HnrTxt, '')+', '+CAST(OO.PLZ AS NVARCHAR(6))+' '+OO.Ort OAdresse,
                            AK.Strasse+COALESCE(' '+CAST(PK.Hnr As NCHAR(10)), '')+COALESCE(PK.HnrTxt, '')+', '+CAST(OK.PLZ AS NVARCHAR(6))+' '+OK.Ort KAdresse,
                            AE.Strasse+COALESCE(' '+CAST(PE.Hnr As NCHAR(10)), '')+COALESCE(PE.HnrTxt, '')+', '+CAST(OE.PLZ AS NVARCHAR(6))+' '+OE.Ort EAdresse
                            FROM Objekt O
                            JOIN Person P ON O.Bewohner=P.ID
                            JOIN Adresse A ON P.Adresse=A.ID
                            JOIN Ort OO ON A.Ort=OO.ID
                            LEFT JOIN Person PE ON O.Besitzer=PE.ID
                            LEFT JOIN Adresse AE ON PE.Adresse=AE.ID
                            LEFT JOIN Ort OE ON AE.Ort=OE.ID
                            JOIN Kunde K ON O.Kunde=K.Nummer
                            JOIN Person PK ON K.Person=PK.ID
                            JOIN Adresse AK ON PK.Adresse=AK.ID
                            JOIN Ort OK ON AK.Ort=OK.ID";
                            
            // No PrimaryKey, SqlUpdate or SqlInsert is set, and @Objekt, matched against O.Nummer,
            // is the only parameter.
            d.SqlCondition = @"WHERE O.Nummer=@Objekt";
            d.Parameters.Add(new SqlParameterData("@Objekt", System.Data.DbType.String, 10));
            d.ParameterCreated = true;
            #endregion
        }
    }

    public class TablesSuche : TableCollection
    {
        public TablesSuche()
        {
            #region SuchObjekte
            // Each object comes with its resident's name, street, place and phone numbers;
            // O.Letztekehrung is exposed as Kehrdatum and O.Nummer as Objekt, the same names used
            // by the update's @Kehrdatum and @Objekt placeholders and by PrimaryKey.
            TableDescription d = AddNewItem("SUCHOBJEKTE");
            d.SqlSelect = @"SELECT     O.ID, O.Kunde, O.Freitext, O.Jahr, 
                             O.Nummer Objekt, O.Kehrbuch, O.Letztekehrung Kehrdatum, O.Statusid, O.Mitarbeiter, O.Arbeitsstatus, O.Terminstatus, 
                             P.Titel, P.Vorname, P.Name1, 
                             A.Strasse, P.Hnr, P.Hnrtxt, Ort.Plz, Ort.Ort, 
                             P.Tel1, P.Tel2, P.Tel3
                             FROM Objekt O
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
            // Only objects with Aktiviert 'J' in year @Jahr qualify; a single LIKE then tests
            // @Name against a lowercase, semicolon-separated string of name, first name, title,
            // street, Name2, Name3, Kehrbuch and object number. For example, Name1 'Berger' with
            // Vorname and Titel NULL starts the string with 'berger;;;', so a pattern such as
            // '%berg%' matches a hit in any field. COALESCE stops a NULL in one wrapped field from
            // making the whole string NULL.
            d.SqlCondition = @"WHERE (O.Aktiviert='J') AND (O.Jahr=@Jahr) AND 
                             (COALESCE(LOWER(P.Name1), '')+';'+
                              COALESCE(LOWER(P.Vorname), '')+';'+
                              COALESCE(LOWER(P.Titel), '')+';'+
                              COALESCE(LOWER(A.Strasse), '')+';'+
                              COALESCE(LOWER(P.Name2), '')+';'+
                              COALESCE(LOWER(P.Name3), '')+';'+
                              COALESCE(LOWER(O.Kehrbuch), '')+';'+
                              LOWER(Nummer))
                             LIKE @Name";
            d.SqlOrder = "ORDER BY O.Nummer";
            // The update keys on Nummer through @Objekt, which matches PrimaryKey 'Objekt', the
            // select alias of O.Nummer.
            d.SqlUpdate = "UPDATE Objekt SET Arbeitsstatus=@Arbeitsstatus, Letztekehrung=@Kehrdatum, Statusid=@Statusid WHERE Nummer=@Objekt";
            // An extra command is registered for the Update state with Order 1. It sets ErledigtID
            // on the Termin rows of the same object, month and employee, limited to Pflichttermin
            // 'J' and Termintyp 1. Its @Erledigtid and @Monat come from the parameter list below
            // and appear in no other statement here.
            d.SqlExecute.Add(new SqlExecute()
            {
                State = RecordBase.UpdateStates.Update,
                Order = 1,
                Command = @"UPDATE Termin SET ErledigtID=@Erledigtid WHERE Objekt=@Objekt AND Monat=@Monat AND Mitarbeiter=@Mitarbeiter AND Pflichttermin='J' AND Termintyp=1"
            });
            d.PrimaryKey = "Objekt";

            d.Parameters.Add(new SqlParameterData("@Name", System.Data.DbType.String, 255));
            d.Parameters.Add(new SqlParameterData("@Erledigtid", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Objekt", System.Data.DbType.String, 10));
            d.Parameters.Add(new SqlParameterData("@Kehrdatum", System.Data.DbType.DateTime));
            d.Parameters.Add(new SqlParameterData("@Statusid", System.Data.DbType.Int32));
            d.Parameters.Add(new SqlParameterData("@Jahr", System.Data.DbType.Int16));
            d.Parameters.Add(new SqlParameterData("@Arbeitsstatus", System.Data.DbType.String, 12));
            // @Mitarbeiter is declared as a fixed-length string of size 1, unlike the
            // variable-length string parameters around it.
            d.Parameters.Add(new SqlParameterData("@Mitarbeiter", System.Data.DbType.StringFixedLength, 1));
            d.Parameters.Add(new SqlParameterData("@Monat", System.Data.DbType.Int16));
            d.ParameterCreated = true;
            #endregion
        }
    }

    /// <summary>
    /// Unlike the collections above, this class creates each description with its constructor and
    /// returns it from a static method, so every call yields a separate object; instances hold no
    /// state.
    /// </summary>
    public class TablesAppChim
    {
        public static TableDescription GetTableMusterrechnung()
        {
            // Selects the Musterrechnung linked to a Termintyp: the join goes from Termintypen to
            // MUSTERRECHNUNG through MusterrechnungID, and the condition picks the type by id, so
            // a Termintyp with no matching MUSTERRECHNUNG row returns nothing.
            TableDescription d = new TableDescription("Musterrechnung");
            d.SqlSelect = @"SELECT MR.ID, MR.BEZEICHNUNG, MR.TEXT, MR.FUSSTEXT, MR.BEITEXT, MR.SKONTO, MR.ERTRAGSGRUPPE
                              FROM Termintypen TT
                              JOIN MUSTERRECHNUNG MR ON TT.MusterrechnungID=MR.ID";
            d.SqlCondition = @"WHERE TT.ID=@Termintyp";
            d.Parameters.Add(new SqlParameterData("@Termintyp", System.Data.DbType.Int32));
            d.ParameterCreated = true;
            // AutoGenerateChangeSql is false here, and no PrimaryKey, SqlUpdate or SqlInsert is
            // set.
            d.AutoGenerateChangeSql = false;
            return d;
        }

        public static TableDescription GetTableMusterPreis()
        {

            // Lists the price lines of one Musterrechnung, each joined to Kontoname to bring in
            // its UST_PROZ; the inner join drops lines whose Kontoname has no match.
            TableDescription d = new TableDescription("Muster_preis");
            d.SqlSelect = @"SELECT M.ID, M.MUSTERRECHNUNG, M.KONTONAME, M.TARIFTYP, M.ISBRUTTO, M.TARIF, M.TARIFBEZ, M.DETAILTEXT, M.HLPREIS, M.NLPREIS, M.MINDESTPREIS, 
                             M.ANZAHL, M.ZUSCHLAG, M.STK, M.GM, M.EINHEITHL, M.EINHEITNL, M.LFDNR, M.RECHNUNGSTEXT,
                             K.UST_PROZ
							FROM MUSTER_PREIS M
                            JOIN Kontoname K ON M.Kontoname=K.ID ";
            d.SqlCondition = @"WHERE Musterrechnung=@Musterrechnungid";
            d.Parameters.Add(new SqlParameterData("@Musterrechnungid", System.Data.DbType.Int32));
            d.ParameterCreated = true;
            // AutoGenerateChangeSql is true here, although no SqlUpdate, SqlInsert or PrimaryKey
            // is given, in contrast to GetTableMusterrechnung.
            d.AutoGenerateChangeSql = true;
            return d;
        }

        /// <summary>
        /// The constructor is empty; both factory methods are static, so no instance is needed to
        /// use them.
        /// </summary>
        public TablesAppChim()
        {
        }
    }
}
