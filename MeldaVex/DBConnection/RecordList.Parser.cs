using System.Collections.Generic;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Was die Datensatzgruppen der Befunde und die ViewModels an der Liste verwenden
    /// </summary>
    public partial class RecordList<T>
    {
        // vor dem Laden dieser oder einer abhängigen Liste (DoBeforeLoad)
        public event BeforeLoadEventHandler OnBeforeLoad;

        // die Datensätze der Liste
        public List<T> Items => this;
    }
}
