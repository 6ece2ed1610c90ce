/*
 * Loads Erschwernis records from the database table that matches the loader's DB version, then
 * looks up Betrag and Zuschlag by Kennung, returning zero for an empty or unknown key.
 */
using System.Linq;
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
    public sealed class DataModulErschwernis : DataModulBase, IDataErschwernisse
    {
        public DataModulErschwernis(DbController cont)
            : base(cont)
        {
            Erschwernisse = new RecordList<EErschwernis>(DbConn, TableFactory.GetTableErschwernis(cont.DevInfo.DbLoader.DbVersion));
            // Loaded at construction, so lookups work as soon as the module exists.
            Erschwernisse.Load();
        }

		public RecordList<EErschwernis> Erschwernisse { get; }

        public double GetErschwernisBetrag(string erschwernis)
        {
            if(string.IsNullOrEmpty(erschwernis))
                return 0d;
            // Uses the first record whose Kennung equals the key exactly (ordinal,
            // case-sensitive), so any later duplicates are ignored.
            var rec = Erschwernisse.FirstOrDefault(p => (p.Kennung.Equals(erschwernis)))?.Betrag;
            return rec ?? 0d;
        }

        public float GetErschwernisZuschlag(string erschwernis)
        {
            if (string.IsNullOrEmpty(erschwernis))
                return 0f;
            var rec = Erschwernisse.FirstOrDefault(p => (p.Kennung.Equals(erschwernis)))?.Zuschlag;
            return rec ?? 0f;
        }



        protected override void ReloadTables()
        {
            base.ReloadTables();
            // Re-reads the list after the base reload, so later lookups see current data.
            Erschwernisse.Load();
        }
    }
}
