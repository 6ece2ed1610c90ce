/*
 * Decides whether a recorded delete is applied. Off-server it always is. On a server it is applied
 * when the record's sender, found by its id range, is a known non-mobile RecordAnwender; otherwise
 * only table ids listed in DELETEABLE_TABLES pass.
 */
using System;
using System.Linq;
using LorleVel;
using QuaneNo.Base;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using ValreVio;

namespace JALVORO.Engine.SQLCommFolder
{
	internal class SQLDeleteRules
	{
		private static readonly int[] DELETEABLE_TABLES = new int[] { 21, 23, 47, 59, 60, 62, 73, 74, 79, 83, 86, 87, 96, 97, 98, 99, 103, 104 };

		public static bool DoDelete(IDbLoaderAnwender dbLoader, RecordChange record)
		{
			var anwender = GetSender(dbLoader, record);
			bool doInSql = dbLoader.IsServer;
			if(!doInSql || anwender is null || anwender.IsMobile)
				return !doInSql || IsDeleteableTable(record.Tabid);
			else
				return true;
		}

		private static bool IsDeleteableTable(short tabId)
		{
			return DELETEABLE_TABLES.Contains(tabId);
		}

		private static RecordAnwender GetSender(IDbLoaderAnwender dbLoader, RecordChange record)
		{
			// The record id is mapped to an Idrange, and the first entry with that range is taken;
			// no match yields null.
			var idRange = EAnwender.IdRangeFromId(record.Id);
			return dbLoader.Anwender.FirstOrDefault(p => p.Idrange == idRange);
		}
	}
}
