/*
 * Contract for editing records of type T; saving returns an optional id.
 */
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
	public interface IDetailEdit<T>
	{
		void SetEditRecord(T rec);
		T GetEditRecord();
		int? SaveRecord(T rec);
		PostLog DeleteRecord(T rec);
		PostLog Post(IDataTransaction transaction);
	}
}
