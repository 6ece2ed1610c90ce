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
        // Name, unter dem die Datensätze den geänderten Datensatz lesen
        public T Record => Item;
        public string PropName { get; }
        /// <summary>
        /// PropValue is typed object, so value types arrive boxed and need a cast.
        /// </summary>
        public object PropValue { get; }
    }
}
