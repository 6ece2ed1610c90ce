using System;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Ein Datensatz, der einer Liste hinzugefügt wurde
    /// </summary>
    public class GenericItemEventArgs<T> : EventArgs
    {
        public GenericItemEventArgs(T item)
        {
            Item = item;
        }

        /// <summary>
        /// The record that was added; set once in the constructor and read-only afterwards.
        /// </summary>
        public T Item { get; }
    }
}
