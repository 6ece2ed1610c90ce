namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Liste, die sich die Quelle merkt, aus der sie gefüllt wurde
    /// </summary>
    public interface IRecordListSource
    {
        void SetSource(IDbConnectionModul dbConn, TableDescription table);
    }
}
