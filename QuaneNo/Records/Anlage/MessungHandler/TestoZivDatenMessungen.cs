/*
 * Adds a line-based text format on top of ZivMessungen; any other parser option is passed on to
 * the base FillData.
 */
using BraneRa;
using System;
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;
using static BraneRa.DalnoNor;

namespace QuaneNo.Records.Anlage.MessungHandler
{
	public class TestoZivDatenMessungen : ZivMessungen
	{
		public TestoZivDatenMessungen(RecordMessung messung) : base(messung)
		{
		}


		public override bool FillData(string datastream, UnitTypeDefs.MessungsParser option = UnitTypeDefs.MessungsParser.Default)
		{
			// Neue Text-basierte Version  senden
			if (option == UnitTypeDefs.MessungsParser.Text)
			{
				if (string.IsNullOrEmpty(datastream))
				{
					// An empty stream counts as failed.
					return false;
				}

				try
				{
					// Each line has the form number, G, value, so "12G3.4" gives number "12" and
					// value "3.4". Lines without G or with an unknown type number are skipped, and
					// a failing line is logged without stopping the rest.
					var m = datastream.Split("\n", StringSplitOptions.RemoveEmptyEntries);

					if (m?.Length > 0)
					{
						for (var i = 0; i < m.Length; i++)
						{
							try
							{

								var startgPos = m[i].IndexOf("G");
								if (startgPos >= 0)
								{
									var value = m[i].Substring(startgPos + 1);
									var number = m[i].Substring(0, startgPos);
									var iziv = ParseType(number);
									if (iziv != null)
									{
										var dataField = new MessdatenDataField(iziv, value);
										Messdaten.Add(dataField);
									}
								}
							}
							catch (Exception ex)
							{
								ErrorCollector.Instance.Add(ex, MessageStatus.Failed);
							}
						}
					}
				}
				catch (Exception ex)
				{
					ErrorCollector.Instance.Add(ex, MessageStatus.Failed);
					return false;
				}
				return true;
			}
			return base.FillData(datastream, option);
		}
	}
}
