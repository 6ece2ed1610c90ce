namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Die Transaktion, in der ein Datensatz gerade geschrieben wird
    /// </summary>
    public interface IWorkingDataTransaction : IDataTransaction
    {
        /// <summary>
        /// The connection this transaction runs on, reachable from the record being written.
        /// </summary>
        IDataConnection Connection { get; }
    }
}
