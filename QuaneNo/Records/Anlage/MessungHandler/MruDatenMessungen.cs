/*
 * Relies entirely on the inherited ZivMessungen behaviour for its record.
 */
using BraneRa;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.MessungHandler;

public class MruDatenMessungen : ZivMessungen
{
	public MruDatenMessungen(RecordMessung messung) : base(messung)
	{
	}
}
