/*
 * Loads the search objects and filters them in memory by a search text that may contain one or two
 * words. GetDetailList refills the shared Suchliste from the database whenever listLoaded is
 * false, and a controller notification for the search list sets the flag back to false.
 * GetSearchList lowercases the text, remembers it and passes it to DoFilter, which checks
 * Suchname, StrAdresse and Objekt of each record. The parameterless GetSearchList applies the last
 * remembered text again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
	public class DataModulSearch : DataModulBase, IDetail<RecordArbeitsliste>
	{
		private readonly TableCollection tableDefinition = new Tables.TablesSuche();
		/// <summary>
		/// Starts false and is set to false again by the search-list notification, which makes
		/// GetDetailList run FillSuchListe.
		/// </summary>
		private bool listLoaded;
		private string suchtext;

		public DataModulSearch(DbController contr) : base(contr)
		{
			Suchliste = new RecordList<RecordArbeitsliste>();
			// The record list raises GetExternalObject to request the values "Monat" and
			// "Listentyp", and SuchlisteGetExternalObject supplies them.
			Suchliste.GetExternalObject += SuchlisteGetExternalObject;
			contr.OnNotifyChange += Contr_OnNotifyChange;
		}

		public string Suchtext => suchtext;

        public RecordList<RecordArbeitsliste> Suchliste { get; }

        public override string GetTableName()
        {
            return "Objektsuche";
        }

        #region IDetail<RecordArbeitsliste> Members

        public IList<RecordArbeitsliste> GetDetailList()
        {
            if (!listLoaded)
                FillSuchListe();
            return Suchliste;
        }

        public void DoOnSaveChainedRecord(IRecBase foreignRec, IDataTransaction transaction)
        {
            return;
        }

        #endregion IDetail<RecordArbeitsliste> Members

        #region EventHandler

        private void Contr_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            // Notifications with any other change id leave the loaded state unchanged.
            if (e.ChangeId == (ushort) ExchangeIdDef.MD_SEARCHLIST)
            {
                listLoaded = false;
            }
        }

        #endregion

        #region private Methoden

        private void FillSuchListe()
        {
            var table = tableDefinition.GetTableDescription("SUCHOBJEKTE");
            // Only rows with Aktiviert 'J' for the year bound to @Jahr are selected.
            table.SqlCondition = "WHERE (O.Aktiviert='J') AND (O.Jahr=@Jahr)";
            table.IgnoreFillErrors = true;
            table.GetParameterByName("@Jahr").Value = (short)DateTime.Now.Year;
            // The list is cleared before filling, so a repeated fill replaces the rows instead of
            // appending to them.
            Suchliste.Clear();
            DbConn.QuickFill(table, Suchliste);
        }

        private void SuchlisteGetExternalObject(object sender, GetObjectEventArgs e)
        {
            if (e.Name.Equals("Monat"))
                e.Value = (short)DateTime.Now.Month;
            if (e.Name.Equals("Listentyp"))
                e.Value = ListenTyp.LT_Pool;
        }

        private IList<RecordArbeitsliste> DoFilter(string filtertext)
        {
            // Null or empty text returns Suchliste itself, not a filtered copy.
            if (string.IsNullOrEmpty(filtertext)) return Suchliste;
            IEnumerable<RecordArbeitsliste> result;
            // With a space, only the first two words are used, and each must appear in at least
            // one of the three fields. For example, "haupt 12" matches a record whose Suchname
            // contains "haupt" and whose StrAdresse contains "12". A trailing space gives an empty
            // second word, which every field contains, so only the first word filters.
            if (filtertext.Contains(" "))
            {
                var splitted = filtertext.ToLower().Split(' ');
                if (splitted.Count() > 1)
                {
                    var query = Suchliste.Where(record => (record.Suchname.ToLower().Contains(splitted[0])
                                                           || record.StrAdresse.ToLower().Contains(splitted[0])
                                                           || record.Objekt.ToLower().Contains(splitted[0]))
                                                          &&
                                                          (record.Suchname.ToLower().Contains(splitted[1])
                                                           || record.StrAdresse.ToLower().Contains(splitted[1])
                                                           || record.Objekt.ToLower().Contains(splitted[1])));
                    return query.ToList();
                }
            }
            // Single term: the whole lowercased text is matched as a substring of any of the three
            // fields.
            var sss = filtertext.ToLower();
            result = Suchliste.Where(record => record.Suchname.ToLower().Contains(sss)
                                                       || record.StrAdresse.ToLower().Contains(sss)
                                                       || record.Objekt.ToLower().Contains(sss));
            return result.ToList();
        }

		public IList<RecordArbeitsliste> GetSearchList(string filtertext)
		{
			// Empty input returns the full list and leaves the remembered suchtext unchanged.
			if (string.IsNullOrEmpty(filtertext))
				return DoFilter(null);

			// Stored in lowercase so the parameterless overload can reuse it.
			suchtext = filtertext.ToLower();
			return DoFilter(Suchtext);
		}

		public IList<RecordArbeitsliste> GetSearchList()
		{
			// Before any text has been given, suchtext is null and the full list is returned.
			return DoFilter(Suchtext);
		}
		#endregion private Methoden
	}
}
