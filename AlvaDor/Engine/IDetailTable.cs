/*
 * Contract for a detail table working on base records, with a qualifier-based relevance check.
 */
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
	public interface IDetailTable
	{
		bool AddRecord();
		bool EditRecord(RecordBase record);
		bool ContainsRelevantRecord(int? qualifier);
		PostLog DeleteRecord(RecordBase record);
	}
}
