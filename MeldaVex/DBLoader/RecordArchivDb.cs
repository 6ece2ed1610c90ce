/*
 * Loads an archive database's server and path in upper case, and carries an empty DbParams per
 * instance for login data. Other columns go to the base loader.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class RecordArchivDb : RecordId
{
    private string? server;

    private string? pfad;

    public RecordArchivDb()
    {
        Login = new DbParams();
    }

    public string? Server => server;

    public string? Pfad => pfad;

    public DbParams Login { get; }

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
        switch (propName)
        {
            case "SERVER":
                // Both values are upper-cased on load, so Server and Pfad hold only capitals.
                server = reader.GetString(index).ToUpper();
                return true;
            case "PFAD":
                pfad = reader.GetString(index).ToUpper();
                return true;
            default:
                return base.LoadProperty(reader, propName, index);
        }
    }
}
