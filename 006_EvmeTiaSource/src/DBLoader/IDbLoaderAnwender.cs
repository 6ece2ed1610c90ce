using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public interface IDbLoaderAnwender : IDbLoader
    {
        RecordAnwender DieserAnwender { get; }

        RecordList<RecordAnwender> Anwender { get; }
    }
}
