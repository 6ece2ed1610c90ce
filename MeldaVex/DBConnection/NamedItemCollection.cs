/*
 * List of named items that adds lookup by name; each lookup compares names case-insensitively and
 * scans the list in order, so with duplicate names the first match wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Liste benannter Einträge mit Zugriff über den Namen
    /// </summary>
    public class NamedItemCollection<T> : List<T> where T : INamedItem
    {
        public T this[string name]
        {
            // A missing name yields default(T), which is null for reference types, rather than an
            // exception.
            get { return this.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase)); }
        }

        public T GetItemByName(string name)
        {
            return this[name];
        }

        public bool Contains(string name)
        {
            return this.Any(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public List<string> ToNameList()
        {
            return this.Select(p => p.Name).ToList();
        }
    }
}
