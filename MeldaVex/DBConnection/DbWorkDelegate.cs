namespace MeldaVex.DBConnection
{
    // Arbeit in einer Transaktion, true = bestätigen
    public delegate bool DbWorkDelegate(IDataTransaction trans);
}
