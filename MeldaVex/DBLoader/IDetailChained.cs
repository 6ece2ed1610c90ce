/*
 * Detail source that also holds one chained record, set from a foreign record and an optional
 * termintyp and saved within a transaction.
 */
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace MeldaVex.DBLoader
{
    public interface IDetailChained<T> : IDetail<T>
    {
        T ChainedRecord { get; }
        void SetChainedRecord(IRecBase foreignRec, short? termintyp);

        void SaveChainedRecord(IRecBase foreignRec, IDataTransaction transaction);
    }


}
