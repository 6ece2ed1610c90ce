/*
 * Registers, under fixed names, the SQL descriptions used to read and write fireplaces and
 * chimneys, along with several lookup lists. The constructor does all the work. For each name it
 * takes a fresh descriptor from AddNewItem and fills in the select text, keeping the WHERE and
 * ORDER BY parts in separate properties. The two editable tables also get insert and update
 * statements, a key column and a table id, and the fireplaces also get a delete. The
 * @-placeholders a descriptor's SQL uses are declared in its Parameters list with type and size,
 * and then ParameterCreated is set true. The lookup descriptors carry only a select, an optional
 * filter and an order.
 */
using System;
using System.Data;
using System.Linq;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Tables
{
    /// <summary>
    /// Keeps no fields of its own. Everything it provides comes from the seven descriptors the
    /// constructor creates through AddNewItem on the inherited collection.
    /// </summary>
    public class TablesFeuerstaette : TableCollection
    {
        /// <summary>
        /// The single newTableDesc variable is reassigned at each AddNewItem call. A setting placed
        /// after the next AddNewItem therefore configures the next table, not the previous one, so
        /// keep each block's lines together.
        /// </summary>
        public TablesFeuerstaette()
        {
            // Fireplace rows belonging to one object; the select, insert, update and delete
            // statements all target the Feuerstaette table.
            TableDescription newTableDesc = AddNewItem("FEUERSTAETTE");
            // Reads the table's columns directly, without joins. The condition and order strings
            // refer to the alias F, so renaming the alias here means changing those strings as
            // well.
            newTableDesc.SqlSelect = @"SELECT ID, Objekt, Bezeichnung, Typbezeichnung, Rauchfang, Parteiid,
                                                       Betrieb, W_Baujahr, W_Lage, Brennstoffart, Brennstofftyp, Brennertyp,  
                                                       W_Type, Nennleistung_Max, Nennbelastung_Max, 
                                                       Pruefbar, Pruefpflicht, Eigenpruefung, 
                                                       Pruefername, Kesselhersteller, Altanlage, 
                                                       Vb_abgasstutzen, Vbdruckklasse, Kesatypid, KesaHerstellerId
                   FROM Feuerstaette F";

            // Lists every fireplace of one object. @Objekt must be supplied, as a string of up to
            // 10 characters per its declaration below.
            newTableDesc.SqlCondition = @"WHERE F.Objekt=@Objekt";

            // Narrows the result to one fireplace by object plus Bezeichnung rather than by ID. If
            // two fireplaces of the same object share a Bezeichnung, both rows match.
            newTableDesc.RefreshCondition = @"WHERE F.Objekt=@Objekt AND F.Bezeichnung=@Bezeichnung";
            // Orders by Bezeichnung, the same column the refresh condition uses alongside the
            // object.
            newTableDesc.SqlOrder = @"ORDER BY F.Bezeichnung";
            // ID is the column the update and delete statements key on through WHERE ID=@Id.
            newTableDesc.PrimaryKey = "ID";
            newTableDesc.TableId = 1023; 
            // The ID is written from @Id, so the caller must supply the key value; the statement
            // itself does not produce one.
            newTableDesc.SqlInsert = @"INSERT INTO Feuerstaette (ID, Objekt, Bezeichnung, Typbezeichnung, Rauchfang, Parteiid,
                                                       Betrieb, W_Baujahr, W_Lage, Brennstoffart, Brennstofftyp, Brennertyp,
                                                       W_Type, Nennleistung_Max, Nennbelastung_Max, 
                                                       Pruefbar, Pruefpflicht, Eigenpruefung, Pruefintervall,
                                                       LetztePruefung, Pruefername, Kesselhersteller, Altanlage,
                                                       Vb_abgasstutzen, Vbdruckklasse, Kesatypid, KesaHerstellerId)
                                           VALUES     (@Id, @Objekt, @Bezeichnung, @Typbezeichnung, @Rauchfang, @Parteiid,
                                                       @Betrieb, @W_baujahr, @W_lage, @Brennstoffart, @Brennstofftyp, @Brennertyp,
                                                       @W_type, @Nennleistung_max, @Nennbelastung_max, 
                                                       @Pruefbar, @Pruefpflicht, @Eigenpruefung, @Pruefintervall,
                                                       @Letztepruefung, @Pruefername, @Kesselhersteller, @Altanlage,
                                                       @Vb_abgasstutzen, @Vbdruckklasse, @Kesatypid, @Kesaherstellerid)";
            // Rewrites every column except ID for the row named by @Id, including Objekt. Changing
            // @Objekt therefore moves the fireplace to another object rather than creating a copy.
            newTableDesc.SqlUpdate = @"UPDATE Feuerstaette SET
                                        Objekt=@Objekt, 
                                        Bezeichnung=@Bezeichnung, 
                                        Typbezeichnung=@Typbezeichnung, 
                                        Rauchfang=@Rauchfang, 
                                        Parteiid=@Parteiid,
                                        Betrieb=@Betrieb, 
                                        W_Baujahr=@W_baujahr, 
                                        W_Lage=@W_lage, 
                                        Brennstoffart=@Brennstoffart, 
                                        Brennstofftyp=@Brennstofftyp, 
                                        Brennertyp=@Brennertyp, 
                                        W_Type=@W_type, 
                                        Nennleistung_Max=@Nennleistung_max, 
                                        Nennbelastung_Max=@Nennbelastung_max, 
                                        Pruefbar=@Pruefbar, 
                                        Pruefpflicht=@Pruefpflicht, 
                                        Eigenpruefung=@Eigenpruefung, 
                                        Pruefintervall=@Pruefintervall,
                                        LetztePruefung=@Letztepruefung, 
                                        Pruefername=@Pruefername,
                                        Kesselhersteller=@Kesselhersteller, 
                                        Altanlage=@Altanlage,
                                        Vb_abgasstutzen=@Vb_abgasstutzen, 
                                        Vbdruckklasse=@Vbdruckklasse, 
                                        Kesatypid=@Kesatypid, 
                                        Kesaherstellerid=@Kesaherstellerid
                                WHERE ID=@Id";
            // Removes exactly the row whose ID equals @Id; nothing else in this descriptor ties a
            // delete to the object.
            newTableDesc.SqlDelete = @"DELETE FROM Feuerstaette WHERE ID=@Id";
            // The parameters are matched by name to the placeholders in the statements above. Each
            // string size is the length given for that placeholder; for example, @Objekt and
            // @Bezeichnung are both 10 characters, the pair used by the refresh condition.
            newTableDesc.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            newTableDesc.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            newTableDesc.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 10));
            newTableDesc.Parameters.Add(new SqlParameterData("@Typbezeichnung", DbType.String, 255));
            newTableDesc.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String, 10));
            newTableDesc.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            // Betrieb and the year of construction travel as Int16, which holds values up to
            // 32767, so a year such as 1998 fits comfortably.
            newTableDesc.Parameters.Add(new SqlParameterData("@Betrieb", DbType.Int16));
            newTableDesc.Parameters.Add(new SqlParameterData("@W_baujahr", DbType.Int16));
            newTableDesc.Parameters.Add(new SqlParameterData("@W_lage", DbType.String, 255));
            // Brennstoffart, Brennertyp and the three Pruef fields are one-character strings,
            // while Brennstofftyp and Vbdruckklasse take two characters.
            newTableDesc.Parameters.Add(new SqlParameterData("@Brennstoffart", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Brennstofftyp", DbType.String, 2));
            newTableDesc.Parameters.Add(new SqlParameterData("@Brennertyp", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@W_type", DbType.String, 40));
            // The maximum power and load values, and Vb_abgasstutzen further down, are Single,
            // which carries about seven significant digits.
            newTableDesc.Parameters.Add(new SqlParameterData("@Nennleistung_max", DbType.Single));
            newTableDesc.Parameters.Add(new SqlParameterData("@Nennbelastung_max", DbType.Single));
            newTableDesc.Parameters.Add(new SqlParameterData("@Pruefbar", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Pruefpflicht", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Eigenpruefung", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Pruefintervall", DbType.Int16));
            // @Letztepruefung and @Pruefintervall appear only in the insert and update statements;
            // the select above does not read those two columns.
            newTableDesc.Parameters.Add(new SqlParameterData("@Letztepruefung", DbType.DateTime));
            newTableDesc.Parameters.Add(new SqlParameterData("@Pruefername", DbType.String, 40));
            newTableDesc.Parameters.Add(new SqlParameterData("@Kesselhersteller", DbType.String, 255));
            newTableDesc.Parameters.Add(new SqlParameterData("@Altanlage", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Vb_abgasstutzen", DbType.Single));
            newTableDesc.Parameters.Add(new SqlParameterData("@Vbdruckklasse", DbType.String, 2));
            newTableDesc.Parameters.Add(new SqlParameterData("@Kesatypid", DbType.Int32, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Kesaherstellerid", DbType.Int32, 1));
            // Set only after the last parameter of this descriptor has been added.
            newTableDesc.ParameterCreated = true;

            // Chimney rows of one object, extended with the party's location fields and the
            // person's name through two joins.
            newTableDesc = AddNewItem("RAUCHFANG");
            // The LEFT JOINs keep chimneys that have no Partei, or whose Partei has no Person, and
            // return null in the joined columns for those rows. The Person columns come back under
            // the names BenVorname, BenTitel and BenName1, and code reading this result must use
            // those names.
            newTableDesc.SqlSelect = @"SELECT R.Id, R.Objekt, R.Bezeichnung, R.Typbezeichnung, R.Durchmesser1, R.Durchmesser2, 
                                                    R.Fanghoehe, R.Fangart, R.Notiz, R.LagePutztuer, R.LageKehrtuer, R.KehrungVon,
                                                    R.Anschluss, R.Gruppe, R.Fangsystem, R.Baustoff, R.CeZeichen, R.ParteiId,
                                                    R.HerstellerID, R.KesaHerstellerId, R.Kesatypid, R.Fangtype, R.Bez1, R.Bez2, 
                                                    R.Temperaturklasse, R.Fangart_druck, R.Russbrandklasse, R.Kondensatklasse, R.Z07, R.Fabrikat,
                                                    W.LfdNr, W.Stiege, W.Geschoss, W.wgsnr,
                                                    P1.Vorname BenVorname, P1.Titel BenTitel, P1.Name1 BenName1
                   FROM Rauchfang R
                   LEFT JOIN Partei W ON R.ParteiID=W.ID
                   LEFT JOIN Person P1 ON W.Person=P1.ID";

            // Lists every chimney of the object given in @Objekt.
            newTableDesc.SqlCondition = @"WHERE R.Objekt=@Objekt";

            // As with fireplaces, a single chimney is found again by object plus Bezeichnung, not
            // by ID.
            newTableDesc.RefreshCondition = @"WHERE R.Objekt=@Objekt AND R.Bezeichnung=@Bezeichnung";
            newTableDesc.SqlOrder = @"ORDER BY R.Bezeichnung";
            // The key again comes from @Id. The column list also writes CeZeichenVorh, which the
            // update sets too but the select above does not read.
            newTableDesc.SqlInsert = @"INSERT INTO Rauchfang (Id, Objekt, Parteiid, Bezeichnung, Typbezeichnung, Durchmesser1, Durchmesser2, 
                                                    Fanghoehe, Fangart, Notiz, LagePutztuer, LageKehrtuer, KehrungVon,
                                                    Anschluss, Gruppe, Fangsystem, Baustoff, CeZeichen, CeZeichenVorh,
                                                    HerstellerID, KesaHerstellerId, Kesatypid, Fangtype, Bez1, Bez2, 
                                                    Temperaturklasse, Fangart_druck, Russbrandklasse, Kondensatklasse, Z07, Fabrikat)
                                           VALUES  (@Id, @Objekt, @Parteiid, @Bezeichnung, @Typbezeichnung, @Durchmesser1, @Durchmesser2, 
                                                    @Fanghoehe, @Fangart, @Notiz, @Lageputztuer, @Lagekehrtuer, @Kehrungvon,
                                                    @Anschluss, @Gruppe, @Fangsystem, @Baustoff, @Cezeichen, @Cezeichenvorh,
                                                    @Herstellerid, @Kesaherstellerid, @Kesatypid, @Fangtype, @Bez1, @Bez2, 
                                                    @Temperaturklasse, @Fangart_druck, @Russbrandklasse, @Kondensatklasse, @Z07, @Fabrikat)";
            // Sets every column except ID for the chimney named by @Id; Parteiid may be
            // null-bearing just as the LEFT JOIN in the select allows.
            newTableDesc.SqlUpdate = @"UPDATE Rauchfang SET
                                          Objekt=@Objekt, 
                                          Parteiid=@Parteiid,
                                          Bezeichnung=@Bezeichnung, 
                                          Typbezeichnung=@Typbezeichnung, 
                                          Durchmesser1=@Durchmesser1, 
                                          Durchmesser2=@Durchmesser2, 
                                          Fanghoehe=@Fanghoehe, 
                                          Fangart=@Fangart, 
                                          Notiz=@Notiz, 
                                          LagePutztuer=@Lageputztuer, 
                                          LageKehrtuer=@Lagekehrtuer, 
                                          KehrungVon=@Kehrungvon, 
                                          Anschluss=@Anschluss,  
                                          Gruppe=@Gruppe, 
                                          Fangsystem=@Fangsystem, 
                                          Baustoff=@Baustoff, 
                                          CeZeichen=@Cezeichen,
                                          CeZeichenVorh=@Cezeichenvorh,
                                          HerstellerID=@Herstellerid, 
                                          KesaHerstellerId=@KesaHerstellerid, 
                                          Kesatypid=@Kesatypid, 
                                          Fangtype=@Fangtype, 
                                          Bez1=@Bez1, 
                                          Bez2=@Bez2, 
                                          Temperaturklasse=@Temperaturklasse, 
                                          Fangart_druck=@Fangart_druck, 
                                          Russbrandklasse=@Russbrandklasse, 
                                          Kondensatklasse=@Kondensatklasse, 
                                          Fabrikat=@Fabrikat,
                                          Z07=@Z07
                           WHERE ID=@Id";
            // The chimney update keys on ID, like the fireplace statements.
            newTableDesc.PrimaryKey = "ID";
            newTableDesc.TableId = 1062;
            newTableDesc.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            newTableDesc.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            newTableDesc.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            newTableDesc.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 10));
            newTableDesc.Parameters.Add(new SqlParameterData("@Typbezeichnung", DbType.String, 255));
            // Both diameters, the height and Z07 are passed as Single values.
            newTableDesc.Parameters.Add(new SqlParameterData("@Durchmesser1", DbType.Single));
            newTableDesc.Parameters.Add(new SqlParameterData("@Durchmesser2", DbType.Single));
            newTableDesc.Parameters.Add(new SqlParameterData("@Fanghoehe", DbType.Single));
            newTableDesc.Parameters.Add(new SqlParameterData("@Fangart", DbType.String, 10));
            // @Notiz is the widest parameter in this file at 1024 characters; every other string
            // here is at most 255.
            newTableDesc.Parameters.Add(new SqlParameterData("@Notiz", DbType.String, 1024));
            newTableDesc.Parameters.Add(new SqlParameterData("@Lageputztuer", DbType.String, 20));
            newTableDesc.Parameters.Add(new SqlParameterData("@Lagekehrtuer", DbType.String, 20));
            newTableDesc.Parameters.Add(new SqlParameterData("@Kehrungvon", DbType.String, 20));
            newTableDesc.Parameters.Add(new SqlParameterData("@Anschluss", DbType.String, 20));
            // @Gruppe is an Int16, like the small numeric fields of the fireplace table.
            newTableDesc.Parameters.Add(new SqlParameterData("@Gruppe", DbType.Int16));
            newTableDesc.Parameters.Add(new SqlParameterData("@Fangsystem", DbType.String, 255));
            newTableDesc.Parameters.Add(new SqlParameterData("@Baustoff", DbType.String, 255));
            newTableDesc.Parameters.Add(new SqlParameterData("@Cezeichen", DbType.String, 40));
            newTableDesc.Parameters.Add(new SqlParameterData("@Cezeichenvorh", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Herstellerid", DbType.Int32));
            newTableDesc.Parameters.Add(new SqlParameterData("@Kesaherstellerid", DbType.Int32));
            newTableDesc.Parameters.Add(new SqlParameterData("@Kesatypid", DbType.Int32));
            newTableDesc.Parameters.Add(new SqlParameterData("@Fangtype", DbType.String, 255));
            newTableDesc.Parameters.Add(new SqlParameterData("@Bez1", DbType.String, 255));
            newTableDesc.Parameters.Add(new SqlParameterData("@Bez2", DbType.String, 255));
            newTableDesc.Parameters.Add(new SqlParameterData("@Temperaturklasse", DbType.String, 10));
            newTableDesc.Parameters.Add(new SqlParameterData("@Fangart_druck", DbType.String, 10));
            newTableDesc.Parameters.Add(new SqlParameterData("@Russbrandklasse", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Kondensatklasse", DbType.String, 1));
            newTableDesc.Parameters.Add(new SqlParameterData("@Fabrikat", DbType.String));
            newTableDesc.Parameters.Add(new SqlParameterData("@Z07", DbType.Single));
            // Closes the chimney parameter list, after which the next AddNewItem starts a new
            // descriptor.
            newTableDesc.ParameterCreated = true;

            // Short chimney list for one object, returned as ID, Kennung and Name. The aliases
            // rename Bezeichnung and Typbezeichnung, so readers of this result see only the alias
            // names.
            newTableDesc = AddNewItem("RFGNR");
            newTableDesc.SqlSelect = @"SELECT ID, Bezeichnung Kennung, Typbezeichnung Name
                   FROM Rauchfang R";
            // Filters by the same @Objekt as the full chimney descriptor, and only that one
            // parameter is declared.
            newTableDesc.SqlCondition = @"WHERE R.Objekt=@Objekt";
            newTableDesc.SqlOrder = @"ORDER BY R.Bezeichnung";
            newTableDesc.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            newTableDesc.ParameterCreated = true;

            // Parties of one object with their person's title and names. The LEFT JOIN keeps
            // parties without a person and returns null for those name fields.
            newTableDesc = AddNewItem("PARTEIEN");
            newTableDesc.SqlSelect = @"SELECT  W.ID, W.WgsNr, W.Stiege, W.Geschoss, W.LfdNr,
                          P.Titel, P.Vorname, P.Name1, P.Name2
                          FROM Partei W
                          LEFT JOIN Person P ON W.Person=P.ID";
            // No order clause is set here, so the rows arrive in whatever order the database
            // returns them.
            newTableDesc.SqlCondition = @"WHERE Objekt=@Objekt";
            newTableDesc.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            newTableDesc.ParameterCreated = true;

            // Address book entries selected by a fixed literal type in the condition. This
            // descriptor and the next two use no placeholders, so they add no parameters and leave
            // ParameterCreated unset.
            newTableDesc = AddNewItem("PRUEFER");
            newTableDesc.SqlSelect = @"SELECT ID, Bezeichnung 
                   FROM Adressbuch";
            // The filter is a string literal compared for equality, so only entries with exactly
            // this Eintragstyp value are listed.
            newTableDesc.SqlCondition = @"WHERE Eintragstyp='Prüfer'";
            newTableDesc.SqlOrder = @"ORDER BY Bezeichnung";

            // The full fuel list, independent of any object and with no filter, returned as
            // Kennung, Text and Zusatz, where Zusatz is the Brennstoffart column.
            newTableDesc = AddNewItem("BRENNSTOFFE");
            newTableDesc.SqlSelect = @"SELECT Kennung, Text, Brennstoffart Zusatz
                   FROM Brennstoff";
            newTableDesc.SqlOrder = @"ORDER BY Kennung";

            // Input values of several kinds in one result. Typ is selected along with ID and Wert
            // so callers can separate the rows by type afterwards.
            newTableDesc = AddNewItem("EINGABE");
            newTableDesc.SqlSelect = @"SELECT ID, Wert, Typ
                   FROM Eingabe";
            // The set of types is fixed in this IN list; a further type is included only by adding
            // its number here.
            newTableDesc.SqlCondition = @"WHERE Typ IN (23,25,29,32,33,35,37)"; 
            // Sorted by Wert across all the listed types together, not grouped by Typ.
            newTableDesc.SqlOrder = @"ORDER BY Wert";
        }
    }
}
