using System;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Änderung eines Feldes eines Datensatzes
    /// </summary>
    public class ChangedEventArgs<T> : EventArgs
    {
        public ChangedEventArgs(T item, string propName, object propValue)
        {
            Item = item;
            PropName = propName;
            PropValue = propValue;
        }

        public T Item { get; }
        public string PropName { get; }
        public object PropValue { get; }
    }
}
