/*
 * Loads the route list from the ROUTEN table description at construction and on ReloadTables. For
 * one route it loads twelve appointment values from ROUTENTERMINE, filtered by the configured
 * employee. The values are held as untyped objects and shown as text with the abbreviated weekday
 * and the short date. FindCurrent looks a route up by id in the loaded list.
 */
using System.Linq;
using LorleVel;
using MeldaVex;
using MeldaVex.DBConnection;
using QuaneNo.Records;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
	public class DataModulRoute : DataModulBase
	{
		/// <summary>
		/// Both ROUTEN and ROUTENTERMINE descriptions come from this per-instance TablesLogin
		/// collection.
		/// </summary>
		private readonly TableCollection tableDefinition = new AlvaDor.Engine.Tables.TablesLogin();
		public DataModulRoute(DbController cont)
			: base(cont)
		{
			Routen = new RecordList<RecordKennung>();
			// Routen must be assigned before this call because ReloadTables fills it.
			ReloadTables();
		}

		public RecordList<RecordKennung> Routen { get; }

		/// <summary>
		/// A null value gives an empty string. A DateTime value gives its abbreviated weekday, a
		/// space and its short date in the current culture.
		/// </summary>
		public string Termin1 => termin1 != null ? $"{termin1:ddd} {termin1:d}" : "";
		public string Termin2 => termin2 != null ? $"{termin2:ddd} {termin2:d}" : "";
		public string Termin3 => termin3 != null ? $"{termin3:ddd} {termin3:d}" : "";
		public string Termin4 => termin4 != null ? $"{termin4:ddd} {termin4:d}" : "";
		public string Termin5 => termin5 != null ? $"{termin5:ddd} {termin5:d}" : "";
		public string Termin6 => termin6 != null ? $"{termin6:ddd} {termin6:d}" : "";
		public string Termin7 => termin7 != null ? $"{termin7:ddd} {termin7:d}" : "";
		public string Termin8 => termin8 != null ? $"{termin8:ddd} {termin8:d}" : "";
		public string Termin9 => termin9 != null ? $"{termin9:ddd} {termin9:d}" : "";
		public string Termin10 => termin10 != null ? $"{termin10:ddd} {termin10:d}" : "";
		public string Termin11 => termin11 != null ? $"{termin11:ddd} {termin11:d}" : "";
		public string Termin12 => termin12 != null ? $"{termin12:ddd} {termin12:d}" : "";

		protected sealed override void ReloadTables()
		{
			var recDef = tableDefinition.GetTableDescription("ROUTEN");
			DbConn.QuickFill(recDef, Routen);
		}

		private object termin1;
		private object termin2;
		private object termin3;
		private object termin4;
		private object termin5;
		private object termin6;
		private object termin7;
		private object termin8;
		private object termin9;
		private object termin10;
		private object termin11;
		private object termin12;

		public void LoadTermine(int id)
		{
			RecordList<RecordFields> addList = new RecordList<RecordFields>();
			var recDef = tableDefinition.GetTableDescription("ROUTENTERMINE");
			// The parameters are set on the shared description at each call, so the last id and
			// employee stay on it.
			recDef.GetParameterByName("@Id").Value = id;
			recDef.GetParameterByName("@Mitarbeiter").Value = DevInfo.Config.AndroidSettings.Ausfuehrender;
			DbConn.QuickFill(recDef, addList);
			// Only the first returned row is read. With no rows all twelve fields are cleared, so
			// values from a previously loaded route do not remain.
			if (addList.Count > 0)
			{
				termin1 = addList[0].GetValue("TERMIN1");
				termin2 = addList[0].GetValue("TERMIN2");
				termin3 = addList[0].GetValue("TERMIN3");
				termin4 = addList[0].GetValue("TERMIN4");
				termin5 = addList[0].GetValue("TERMIN5");
				termin6 = addList[0].GetValue("TERMIN6");
				termin7 = addList[0].GetValue("TERMIN7");
				termin8 = addList[0].GetValue("TERMIN8");
				termin9 = addList[0].GetValue("TERMIN9");
				termin10 = addList[0].GetValue("TERMIN10");
				termin11 = addList[0].GetValue("TERMIN11");
				termin12 = addList[0].GetValue("TERMIN12");

			}
			else
				termin1 = termin2 = termin3 = termin4 = termin5 = termin6 = termin7 = termin8 = termin9 = termin10 = termin11 = termin12 = null;
		}

		public RecordKennung FindCurrent(int? route)
		{
			// A null route and an id not in Routen both give null.
			if (route != null)
			{
				var s = from rec in Routen
					where rec.Id == route
					select rec;
				return s.FirstOrDefault();
			}

			return null;
		}
	}
}
