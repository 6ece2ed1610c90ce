/*
 * Generic detail source exposing its table name, its list of detail items and a data-change event.
 */
using System.Collections.Generic;
using LorleVel;

namespace MeldaVex.DBLoader
{
    // abhängige Datensätze eines Mastersatzes
    public interface IDetail<T>
    {
        string GetTableName();
        IList<T> GetDetailList();

        event DataChangeEventHandler OnDataChange;
    }
}
