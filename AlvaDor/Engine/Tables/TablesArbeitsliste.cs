/*
 * Subclasses TablesArbeitslisteLegacy and only stores the supplied DbInfo in its DbInfo property.
 */
using MeldaVex.DBConnection;
using JALVORO.Engine;

namespace AlvaDor.Engine.Tables
{
	public class TablesArbeitsliste : TablesArbeitslisteLegacy
	{
		public TablesArbeitsliste(DbInfo dbVersion)
		{
			DbInfo = dbVersion;
		}
	}
}
