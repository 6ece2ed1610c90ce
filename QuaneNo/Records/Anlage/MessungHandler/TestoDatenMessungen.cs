/*
 * Turns a JSON export into Messdaten and maps those entries onto the RecordMessung. FillData reads
 * one field per entry of the channels array and normalises numbers to invariant text rounded to
 * two decimals. ValuesToEmission then matches each field by name, accepting several spellings per
 * quantity. It finishes with the shared temperature swap and CO2/O2 completion. Unlike the
 * ZIV-based handlers, this class derives directly from DatenMessungen.
 */
using System;
using System.Globalization;
using System.Linq;
using BraneRa;
using Newtonsoft.Json.Linq;
using static BraneRa.DalnoNor;
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.MessungHandler;

public class TestoDatenMessungen : DatenMessungen
{
	public TestoDatenMessungen(RecordMessung messung) : base(messung)
	{
	}

	/// <summary>
	/// Uses the same unit codes as the other handlers (ppm 0, mg/m³ 1, mg/kWh 2, otherwise 0), but
	/// compares them ignoring case.
	/// </summary>
	private int GetEinheit(string stringEinheit)
	{
		var typ = 0;
		if ("ppm".Equals(stringEinheit, StringComparison.InvariantCultureIgnoreCase))
			typ = 0;
		else if ("mg/m³".Equals(stringEinheit, StringComparison.InvariantCultureIgnoreCase))
			typ = 1;
		else if ("mg/kWh".Equals(stringEinheit, StringComparison.InvariantCultureIgnoreCase)) typ = 2;

		return typ;
	}

	public override void ValuesToEmission()
	{
		if (Messung == null) return;

		Messung.ClearMesswerte();
		if (Messdaten == null) return;

		// Verlust is reset so that the qAnet and efficiency branches, which only fire while it is
		// null, take the first such entry in the list.
		Messung.Verlust = null;
		foreach (var data in Messdaten)
			try
			{
				// Readings above 100000 are skipped entirely.
				if (LorleVel.MhConvert.ToFloatInvariantCulture(data.Value) > 100000) continue;

				// CO sets the value directly. COunv is used only while no nonzero CO is set, so a
				// CO entry later in the list still overrides it.
				if ("CO".Equals(data.Name, StringComparison.CurrentCultureIgnoreCase))
				{
					var typ = GetEinheit(data.Unit);
					Messung.SetCo(LorleVel.MhConvert.ToFloatInvariantCulture(data.Value), typ);
				}
				else if ("COunv".Equals(data.Name, StringComparison.InvariantCultureIgnoreCase)
						 && (Messung.Em_co == null || Messung.Em_co == 0))
				{
					var typ = GetEinheit(data.Unit);
					Messung.SetCoUnv(LorleVel.MhConvert.ToFloatInvariantCulture(data.Value), typ);
				}
				else if ("NOx".Equals(data.Name))
				{
					var typ = GetEinheit(data.Unit);
					Messung.SetNox(LorleVel.MhConvert.ToFloatInvariantCulture(data.Value), typ);
				}
				else if ("NO".Equals(data.Name))
				{
					var typ = GetEinheit(data.Unit);
					Messung.SetNoUnv(LorleVel.MhConvert.ToFloatInvariantCulture(data.Value), typ);
				}
				else if ("O₂".Equals(data.Name) || "O2".Equals(data.Name))
				{
					Messung.Em_o2 = LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
					Messung.B04 = "O";
				}
				else if ("O2ref".Equals(data.Name, StringComparison.CurrentCultureIgnoreCase))
				{
					Messung.O2_bezug = LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
				}
				else if ("CO2".Equals(data.Name, StringComparison.InvariantCultureIgnoreCase) ||
						 "CO₂".Equals(data.Name))
				{
					Messung.Em_co2 = LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
					Messung.B04 = "C";
				}
				else if ("VT".Equals(data.Name) || "AT".Equals(data.Name))
				{
					Messung.Em_heizraumtemp = LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
				}
				else if ("ATP".Equals(data.Name))
				{
					Messung.Em_h2otemp = LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
				}
				else if ("FT".Equals(data.Name))
				{
					Messung.Em_abgastemp = LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
				}
				else if ("Zug".Equals(data.Name, StringComparison.InvariantCultureIgnoreCase) ||
						 "Δp".Equals(data.Name) || "Draught".Equals(data.Name))
				{
					var val = double.Parse(data.Value, CultureInfo.InvariantCulture);
					// Only mbar is multiplied by 100, so 0.5 mbar becomes 50; hPa and other units
					// are stored unchanged here.
					Messung.Em_druck = "MBAR".Equals(data.Unit.ToUpper())
						? Convert.ToSingle(val * 100)
						: Convert.ToSingle(val);
				}
				else if ("qAnet".Equals(data.Name, StringComparison.InvariantCultureIgnoreCase) &&
						 Messung.Verlust == null)
				{
					Messung.Verlust = LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
				}
				else if (("Effn".Equals(data.Name, StringComparison.InvariantCultureIgnoreCase) &&
						  Messung.Verlust == null)
						 ||
						 ("Efficiency".Equals(data.Name, StringComparison.InvariantCultureIgnoreCase) &&
						  Messung.Verlust == null))
				{
					// An efficiency is turned into a loss, e.g. Effn 92.5 gives Verlust 7.5.
					Messung.Verlust = 100 - LorleVel.MhConvert.ToFloatInvariantCulture(data.Value);
				}
			}
			catch (Exception ex)
			{
				ErrorCollector.Instance.Add(ex, MessageStatus.Failed);
			}

		// Es kann vorkommen, das Abgastermperatur und Heizraumtemperatur vertauscht sind - Tauschen
		SwapTemps();
		// Runs after all entries, so CO2 or O2 is derived only when the export lacked it.
		CalcCo2OrO2();
	}

	public string ParseUnit(string number)
	{
		// Looks up the unit's ZIV name by QR number and gives null when no entry matches;
		// int.Parse throws on non-numeric input.
		return ZivMessungen.MessEinheiten.FirstOrDefault(x => x.QRCodeNummer == int.Parse(number))?.ZIVName;
	}

	public override bool FillData(string datastream, UnitTypeDefs.MessungsParser parser)
	{
		var obj = JObject.Parse(datastream);
		var channels = (JArray)obj["channels"];

		foreach (var channel in channels)
			try
			{
				var value = "";
				var unit = "";
				var name = "";
				var bez = "";
				var name2 = channel?["type"]?["name"];
				if (name2 != null)
					name = name2.ToString();
				var name3 = channel?["type"]?["name"];
				if (name3 != null)
					bez = name3.ToString();
				var values = channel?["values"];
				var val0 = values?[0];
				var dValue = val0?["value"];
				var dDesc = val0?["description"];
				// The first entry of values supplies the reading: its value with commas turned
				// into dots, or its description text when no value is present.
				if (dValue == null && dDesc != null)
					value = dDesc.ToString();
				else if (dValue != null)
					value = dValue.ToString().Replace(",", ".");

				var dUnit = channel?["unit"];
				var name4 = dUnit?["name"];
				if (name4 != null)
					unit = name4.ToString();


				var mvalue = new MessdatenDataField { Name = name, Value = value, Bezeichnung = bez, Unit = unit };

				// Numeric values are rounded to two decimals in invariant form, so "3,456" becomes
				// "3.456" and then "3.46"; non-numeric text stays as it is.
				if (double.TryParse(mvalue.Value, NumberStyles.Any, CultureInfo.InvariantCulture,
						out var convertedValue))
					mvalue.Value = Math.Round(convertedValue, 2).ToString(CultureInfo.InvariantCulture);

				Messdaten.Add(mvalue);
			}
			catch (Exception ex)
			{
				ErrorCollector.Instance.Add(ex, MessageStatus.Failed);
			}

		// A channel that fails is logged and skipped, so the result is true whenever the document
		// itself parses.
		return true;
	}
}
