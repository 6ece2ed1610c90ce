/*
 * Keeps named option values from an options table, plus a small counter record for post results.
 * The constructor loads the option list once. Getters search it by exact name. The setter changes
 * or appends records in memory only, and SaveOptions writes pending changes, inside the given
 * transaction when there is one. A reload notification fetches the list again.
 */
using System.Linq;
using ValreVio;
using MeldaVex.DBConnection;


namespace MeldaVex.DBLoader
{
    public class PostLog
    {
        public int CntUpdates { get; set; }
        public int CntInserts { get; set; }
        public int CntDeletes { get; set; }
        public string Titel { get; set; }
        public bool Error { get; set; }
        /// <summary>
        /// Sum of the three counters; for example 2 updates, 1 insert and 0 deletes give 3.
        /// </summary>
        public int Cnt { get { return CntUpdates + CntInserts + CntDeletes; } }
        public string Name { get; set; }

        /// <summary>
        /// Resets the counters, error flag and title, but leaves Name unchanged.
        /// </summary>
        public void Clear()
        {
            Error = false;
            CntDeletes = 0;
            CntInserts = 0;
            CntUpdates = 0;
            Titel = null;
        }
    }

    public class DataModulOptionen : DataModulBase, IDataOptionen
    {
        public DataModulOptionen(DbController cont)
            :
                base(cont)
        {
            Optionen = new RecordList<EOptions>(DbConn, TableFactoryApp.GetTableOptions());
            Optionen.Load();
        }

        public RecordList<EOptions> Optionen { get; }


        public bool GetBoolOption(string optionName)
        {
            EOptions option = Optionen.FirstOrDefault(p => p.Name.Equals(optionName));
            // Only the exact value "J" counts as true; a missing option, a null value or "j" all
            // give false.
            return option != null && "J".Equals(option.Wert);
        }

        public string GetStrOption(string optionName)
        {
            EOptions option = Optionen.FirstOrDefault(p => p.Name.Equals(optionName));
            return option?.Wert;
        }


        public int? GetIntOption(string optionName)
        {
            EOptions option = Optionen.FirstOrDefault(p => p.Name.Equals(optionName));
            int res;
            // TryParse fails on null, so both a missing option and a non-numeric value such as
            // "abc" return null.
            if (int.TryParse(option?.Wert, out res))
                return res;
            return null;
        }

        public void SetStrOption(string optionName, string optionValue)
        {
            EOptions option = Optionen.FirstOrDefault(p => p.Name.Equals(optionName));
            // An unknown name gets a new record appended to the list; nothing reaches the database
            // until SaveOptions posts the list.
            if (option == null)
            {
                EOptions opt = new EOptions {Name = optionName, Wert = optionValue};
                Optionen.Add(opt);
                return;
            }

            option.Wert = optionValue;
        }

        public void SaveOptions(IDataTransaction trans)
        {
            if (trans == null)
            {
                Optionen.Post();
                return;
            }

            Optionen.Post(trans, false);
        }

        protected override void ReloadTables()
        {
            base.ReloadTables();
            // The null check covers a reload notification that arrives before the constructor has
            // assigned the list.
            Optionen?.Load();
        }
    }
}
