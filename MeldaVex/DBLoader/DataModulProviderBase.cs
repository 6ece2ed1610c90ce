/*
 * Caches data modules by name: the first request for a name creates the module through the derived
 * class's CreateDataModul, and later requests return the same instance.
 */
using System.Collections.Generic;
using LorleVel;

namespace MeldaVex.DBLoader
{
    // Stellt die Datenmodule des Controllers bereit: jedes wird einmal über seinen Namen erzeugt
    public abstract class DataModulProviderBase : IDataModulProvider
    {
        private readonly Dictionary<string, IDataModul> modules = new Dictionary<string, IDataModul>();

        protected DataModulProviderBase(DbController controller)
        {
            Controller = controller;
        }

        public DbController Controller { get; }

        public IDataModul UsedDataModul { get; set; }

        public IDataModul GetDataModul(string modulName)
        {
            if (!modules.TryGetValue(modulName, out var modul))
            {
                modul = CreateDataModul(modulName);
                // A null result is not cached, so the next request for that name tries to create
                // it again. Names are compared with the dictionary's default comparer, so case
                // matters.
                if (modul != null)
                    modules[modulName] = modul;
            }
            return modul;
        }

        public abstract IDataModul CreateDataModul(string moduleName);
    }
}
