/*
 * Fills the collection with the table descriptions of the blob database. Each description has a
 * select, the condition that narrows it, optionally the key, insert and update statements, and the
 * typed parameters these statements bind by name. The condition and the insert/update statements
 * share one parameter list, so each placeholder must appear in that list with the matching name
 * and type.
 */
using System.Data;
using MeldaVex.DBConnection;

namespace JALVORO.Engine
{
    /// <summary>
    /// Tabellen der Blob-Datenbank: Dateien (DATEN), E-Pen-PDFs und ihre Seiten, Archiv-Id eines Befunds
    /// </summary>
    internal class TablesBlobdata : TableCollection
    {
        public TablesBlobdata()
        {
            // DATEN holds files keyed by ID. The @Id placeholder serves the condition, the insert
            // and the update alike.
            TableDescription table = AddNewItem("DATEN");
            table.SqlSelect = "SELECT ID, OBJEKT, DATUM, NAME, EXTENSION, DATA FROM DATEN";
            table.SqlCondition = "WHERE ID=@Id";
            table.PrimaryKey = "ID";
            table.SqlInsert = "INSERT INTO DATEN (ID, OBJEKT, DATUM, NAME, EXTENSION, DATA) VALUES (@Id, @Objekt, @Datum, @Name, @Extension, @Data)";
            table.SqlUpdate = "UPDATE DATEN SET OBJEKT=@Objekt, DATUM=@Datum, NAME=@Name, EXTENSION=@Extension, DATA=@Data WHERE ID=@Id";
            // The parameters follow the column order of the insert. @Data is Binary because the
            // column carries the file content.
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            table.Parameters.Add(new SqlParameterData("@Name", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Extension", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Data", DbType.Binary));

            // EPENPDF stores only the PDF bytes per ID.
            table = AddNewItem("EPENPDF");
            table.SqlSelect = "SELECT ID, PDF FROM EPENPDF";
            table.SqlCondition = "WHERE ID=@Id";
            table.PrimaryKey = "ID";
            table.SqlInsert = "INSERT INTO EPENPDF (ID, PDF) VALUES (@Id, @Pdf)";
            table.SqlUpdate = "UPDATE EPENPDF SET PDF=@Pdf WHERE ID=@Id";
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Pdf", DbType.Binary));

            table = AddNewItem("EPEN");
            table.SqlSelect = @"SELECT ID, DATEN_EPEN_PDF_ID, PAGE_ID, OBJEKT_NR, SEITE_DATUM, SEITE_NR, MERGE_HASH, XML, PNG,
                                OBJEKT, TERMINID, DATUM, STATUS FROM EPEN";
            // Pages are filtered by DATEN_EPEN_PDF_ID rather than by ID. As a result, @Id selects
            // every page of one PDF, while PrimaryKey still names ID.
            table.SqlCondition = "WHERE DATEN_EPEN_PDF_ID=@Id";
            table.PrimaryKey = "ID";
            table.SqlInsert = @"INSERT INTO EPEN (ID, DATEN_EPEN_PDF_ID, PAGE_ID, OBJEKT_NR, SEITE_DATUM, SEITE_NR, MERGE_HASH, XML, PNG, OBJEKT, TERMINID, DATUM, STATUS)
                                VALUES (@Id, @DatenEpenPdfId, @PageId, @ObjektNr, @SeiteDatum, @SeiteNr, @MergeHash, @XmlData, @Png, @Objekt, @TerminId, @Datum, @Status)";
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@DatenEpenPdfId", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@PageId", DbType.String));
            table.Parameters.Add(new SqlParameterData("@ObjektNr", DbType.String));
            table.Parameters.Add(new SqlParameterData("@SeiteDatum", DbType.DateTime));
            table.Parameters.Add(new SqlParameterData("@SeiteNr", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@MergeHash", DbType.String));
            // The XML column binds through @XmlData, so its placeholder name differs from the
            // column. Renaming it means changing both the insert and this entry.
            table.Parameters.Add(new SqlParameterData("@XmlData", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Png", DbType.Binary));
            table.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            table.Parameters.Add(new SqlParameterData("@TerminId", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            table.Parameters.Add(new SqlParameterData("@Status", DbType.Int32));

            // BEFUND_ARCHIVID reads just the ARCHIVID column of BEFUND for one Id. It sets no key
            // and no insert or update statement.
            table = AddNewItem("BEFUND_ARCHIVID");
            table.SqlSelect = "SELECT ARCHIVID FROM BEFUND";
            table.SqlCondition = "WHERE ID=@Id";
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
        }
    }
}
