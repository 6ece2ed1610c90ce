/*
 * Searches objects by name, caching the rows for the first two characters. Those two characters
 * are sent to the database as a contains pattern, and longer input is filtered in memory against
 * Suchfeld. The database is queried again only when the two-character prefix changes. Count holds
 * the size of the list last returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
    public class DataModulSuche : DataModulBase
    {
        private readonly RecordList<RecordSuche> sqlResult = new RecordList<RecordSuche>();
        private readonly TableCollection tableDefinition = new Tables.TablesSuche();
        /// <summary>
        /// Null at first, so the first call always loads.
        /// </summary>
        private string startString;

        public DataModulSuche(DbController contr) : base(contr)
        {
            sqlResult.GetExternalObject += SqlResultGetExternalObject;
        }

        public int Count { get; private set; }

        private void SqlResultGetExternalObject(object sender, GetObjectEventArgs e)
        {
            if (e.Name.Equals("Monat"))
                e.Value = (short)DateTime.Now.Month;
        }

        private void LoadNewSearchList(string name)
        {
            var td = tableDefinition.GetTableDescription("SUCHOBJEKTE");
            // Builds a contains pattern, for example "Ma" becomes "%ma%".
            td.GetParameterByName("@Name").Value = ('%' + name.ToLower() + '%');
            sqlResult.Clear();
            DbConn.QuickFill(td, sqlResult);
        }
        public IList GetSearchList(string name)
        {
            // The name needs at least two characters; a shorter name makes Substring throw
            // ArgumentOutOfRangeException.
            var start = name.Substring(0, 2);
            if (!start.Equals(startString))
            {
                LoadNewSearchList(start);
                startString = start;
            }

            Count = sqlResult.Count;
            // Input of exactly two characters returns the cached list itself.
            if (start.Equals(name))
            {
                return sqlResult;
            }

            // Case-insensitive substring filter; for example "mai" filters the rows loaded for
            // "ma".
            var result = sqlResult.Where(item => item.Suchfeld.ToLower().Contains(name.ToLower())).ToList();
            Count = result.Count;
            return result;
        }
    }
}
