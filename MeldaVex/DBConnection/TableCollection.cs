/*
 * Keeps table descriptions in insertion order and finds them by exact, case-sensitive name,
 * returning the first match.
 */
using System.Collections;

namespace MeldaVex.DBConnection
{
    public class TableCollection : IEnumerable
    {
        protected DbInfo DbInfo;

        public TableCollection()
        {
            Items = new ArrayList();
        }

        protected ArrayList Items { get; }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            foreach (var record in Items)
                yield return record;
        }

        #endregion

        /// <summary>
        /// There is no duplicate check, so adding a name twice makes the later entry unreachable by
        /// name lookup.
        /// </summary>
        public TableDescription AddNewItem(string tableName)
        {
            var item = new TableDescription(tableName);
            Items.Add(item);
            return item;
        }

        public TableDescription GetTableDescription(string name)
        {
            foreach (TableDescription item in Items)
            {
                // Returns a copy, so a caller can change its Filter without affecting the stored
                // description; other reference members stay shared with it.
                if (item.Name.Equals(name))
                    return item.GetCopy();
            }
            return null;
        }


        public string GetSelectSql(string name)
        {
            foreach (TableDescription item in Items)
            {
                if (item.Name.Equals(name))
                    return item.SqlSelect;
            }
            return null;
        }
    }
}
