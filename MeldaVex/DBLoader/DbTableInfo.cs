/*
 * Decodes a log-table row into per-table sync settings and looks up field descriptions for
 * building SQL parameters.
 */
using ValreVio;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class DbTableInfo
{
	public int TableId { get; }

	public string TableName { get; }

	public NamedItemCollection<SqlField> Fields { get; }

	public bool WriteXmlPc { get; }

	public bool CheckYearPc { get; }

	public bool WriteXmlMobile { get; }

	public bool CheckYearMobile { get; }

	public bool ReadXmlPc { get; }

	public bool ReadXmlMobile { get; }

	public bool InsertOrUpdate { get; }

	public DbTableInfo(RecordLogtable table, NamedItemCollection<SqlField> fieldList)
	{
		// Without an id nothing is set: TableId is 0, TableName and Fields are null and every flag
		// is false.
		if (table.Id.HasValue)
		{
			TableId = table.Id.Value;
			TableName = table.Tabname;
			Fields = fieldList;
			// SyncWrite bit 1 sets WriteXmlPc, 2 WriteXmlMobile, 4 CheckYearPc and 8
			// CheckYearMobile, so a value of 5 gives WriteXmlPc and CheckYearPc. SyncRead bits 1
			// and 2 feed the two read flags.
			WriteXmlPc = (table.SyncWrite & 1) == 1;
			WriteXmlMobile = (table.SyncWrite & 2) == 2;
			CheckYearPc = (table.SyncWrite & 4) == 4;
			CheckYearMobile = (table.SyncWrite & 8) == 8;
			ReadXmlPc = (table.SyncRead & 1) == 1;
			ReadXmlMobile = (table.SyncRead & 2) == 2;
			InsertOrUpdate = (table.TabOptions != null && table.TabOptions.Contains("A")) || table.Id.Value == 73;
		}
	}

	public SqlParameterData GetSqlField(string? fieldName, object? value, bool fromString)
	{
		if (Fields.GetItemByName(fieldName!) is SqlField f)
		{
			return new SqlParameterData(f, value, fromString);
		}
		return new SqlParameterData(fieldName!, value);
	}
}
