/*
 * Parses line-based device text, split on carriage returns, into Messdaten, using the type-table
 * entries whose Geraet contains "W". Lines come in blocks opened by a 20G marker. Only blocks with
 * one of the listed numbers are read, and parsing stops at the first marker after an active block.
 */
using System;
using System.Linq;
using BraneRa;
using Newtonsoft.Json.Linq;
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;
using static BraneRa.DalnoNor;

namespace QuaneNo.Records.Anlage.MessungHandler
{
	public class WoehlerDatenMessungen : ZivMessungen
	{
		public WoehlerDatenMessungen(RecordMessung messung) : base(messung)
		{
		}

		public string ParseUnit(string number)
		{
			return ZivMessungen.MessEinheiten.FirstOrDefault(x => x.QRCodeNummer == int.Parse(number))?.ZIVName;
		}

		public string ParseType(string type)
		{
			// Returns only the ZIV name, or null for an unknown number, so the fields below are
			// built with the name-and-value constructor.
			return ZivMessungen.Messtypen.FirstOrDefault(x => x.QRCodeNummer == int.Parse(type) && x.Geraet.Contains("W"))?.ZIVName;
		}

		

		public override bool FillData(string datastream, UnitTypeDefs.MessungsParser mp = UnitTypeDefs.MessungsParser.Default)
		{
			if (mp == UnitTypeDefs.MessungsParser.Text)
			{
				if (string.IsNullOrEmpty(datastream))
				{
					return false;
				}

				try
				{
					var m = datastream.Split("\r", StringSplitOptions.RemoveEmptyEntries);

					if (m?.Length > 0)
					{
						var messungActive = false;
						for (var i = 0; i < m.Length; i++)
						{
							try
							{
								if (m[i].Trim().Contains("20G"))
								{
									if (messungActive)
									{
										break;
									}

									var pos = m[i].IndexOf("20G");
									var taktSchraubUmlaufNummer = m[i].Substring(pos + 3).Trim();
									if (int.TryParse(taktSchraubUmlaufNummer, out var taktnumber))
									{
										// For example, "20G16" makes the following block active,
										// while "20G5" leaves it inactive.
										messungActive = taktnumber == 16 || taktnumber == 1 || taktnumber == 27 || taktnumber == 28 || taktnumber == 29;
									}
									continue;
								}

								if (m[i].Trim().Contains("36G"))
								{
									// A 36G line is always kept as O2Ref with the text after its
									// first G, whether or not a block is active.
									var startgO2Pos = m[i].IndexOf("G");
									var valueO2 = m[i].Substring(startgO2Pos + 1);
									var o2 = new MessdatenDataField("O2Ref", valueO2);
									Messdaten.Add(o2);
								}

								if (messungActive)
								{
									var startmPos = m[i].IndexOf("M");
									if (startmPos >= 0)
									{
										// In an M line the first three characters are the type
										// number, the three after M the unit number and the rest
										// the value, so "123M456789" gives 123, 456 and "789".
										var unit = m[i].Substring(startmPos + 1, 3);
										var value = m[i].Substring(startmPos + 4);
										var number = m[i].Substring(0, 3);
										var dataField = new MessdatenDataField(ParseType(number), value)
										{
											Unit = ParseUnit(unit)
										};
										Messdaten.Add(dataField);
									}

									var startgPos = m[i].IndexOf("G");
									if (startgPos >= 0)
									{
										var value = m[i].Substring(startgPos + 1);
										var number = m[i].Substring(0, 3);
										var dataField = new MessdatenDataField(ParseType(number), value);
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

			// Other options fall back to the base parser with its default option.
			return base.FillData(datastream);
		}
	}
}
