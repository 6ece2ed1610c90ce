/*
 * Supplies a list type code and all appointment work-list records.
 */
using System.Collections.Generic;
using QuaneNo.Records;

namespace AlvaDor.Engine
{
	public interface IStatistikProvider
	{
		int Listentyp { get; }
		IList<RecordArbeitsliste> GetAlleTermine();
	}
}
