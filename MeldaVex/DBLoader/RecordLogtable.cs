/*
 * Read-only description of a logged table, filled only through LoadProperty. DbTableInfo decodes
 * its SyncWrite and SyncRead bit fields and its TabOptions.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class RecordLogtable : RecordId
{
    private string? tabname;

    /// <summary>
    /// Loaded from the SQL_INSERT column and upper-cased like the table name.
    /// </summary>
    private string? binaryInfo;

    private short syncWrite;

    private short syncRead;

    private string? tabOptions;

    public string? Tabname => tabname;

    public string? BinaryInfo => binaryInfo;

    public short SyncWrite => syncWrite;

    public short SyncRead => syncRead;

    public string? TabOptions => tabOptions;

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
        switch (propName)
        {
            case "TABNAME":
                // Stored in upper case, so the TableName that DbTableInfo takes from a loaded row
                // is in capitals.
                tabname = reader.GetString(index).ToUpper();
                return true;
            case "SQL_INSERT":
                binaryInfo = reader.GetString(index).ToUpper();
                return true;
            case "SYNCWRITE":
                syncWrite = reader.GetInt16(index);
                return true;
            case "SYNCREAD":
                syncRead = reader.GetInt16(index);
                return true;
            case "TABOPTIONS":
                // NULL becomes an empty string; TabOptions stays null only if the column is never
                // read.
                tabOptions = reader.ReadStringValue(index, "");
                return true;
            default:
                return base.LoadProperty(reader, propName, index);
        }
    }
}
