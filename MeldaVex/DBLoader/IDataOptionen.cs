/*
 * Data module reading named options as bool, string or nullable int, setting string values and
 * saving them inside a given transaction.
 */
using LorleVel;

using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public interface IDataOptionen : IDataModul
    {
        bool GetBoolOption(string optionName);
        string GetStrOption(string optionName);
        int? GetIntOption(string optionName);
        void SetStrOption(string optionName, string optionValue);
        void SaveOptions(IDataTransaction trans);
    }
}
