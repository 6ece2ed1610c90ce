/*
 * Uses only the parsing and mapping inherited from ZivMessungen for its record.
 */
using BraneRa;
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.MessungHandler;

public class EuroSoftDatenMessungen : ZivMessungen
{
	public EuroSoftDatenMessungen(RecordMessung messung) : base(messung)
	{
	}
}
