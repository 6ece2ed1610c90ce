/*
 * Lists column data type forms and database systems in one enum; Unknown comes first, so it is the
 * default value.
 */
namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datentypen und Datenbanksysteme der DbProperty-Attribute
    /// </summary>
    public enum DataBaseTypes
    {
        Unknown,
        dbtString,
        Bit,
        Bool,
        Boolean,
        BooToInt,
        SQLite,
        MSSQL,
        MSSQLServer,
        SqlServer,
        Oracle,
        PostgreSQL,
        Informix
    }
}
