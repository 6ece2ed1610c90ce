/*
 * Reads a device export that arrives URL-encoded, with XML after some leading text, into Messdaten
 * and then writes those values onto the RecordMessung. FillData must run before ValuesToEmission,
 * because the latter only reads the list filled here. Mapping first clears the record's measured
 * values and then sets each known channel. It finishes with the shared temperature swap, the
 * CO2/O2 completion and the loss fallback, in that order.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using BraneRa;
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.MessungHandler;

public class EcomDatenMessungen : ZivMessungen
{
	public EcomDatenMessungen(RecordMessung messung) : base(messung)
	{
	}

	public override bool FillData(string datastream, UnitTypeDefs.MessungsParser type)
	{
		if (!string.IsNullOrEmpty(datastream))
		{
			var dstream = WebUtility.UrlDecode(datastream);
			// Drops everything before the first '<' so that only the XML part is parsed.
			dstream = dstream.Substring(dstream.IndexOf('<'));
			var doc = XDocument.Parse(dstream);
			if (doc.Root != null)
				foreach (var elem in doc.Root.Descendants())
				{
					try
					{
						if (elem.Name.LocalName == "Measurementvalues")
						{
							MessdatenDataField mdf = null;
							// Only the first Measurementvalues element is read, because of the
							// break below. Each Name starts a new field, Value fills it, and Unit
							// completes it and adds it to Messdaten, so a field is kept only once
							// its Unit has been seen.
							foreach (var element2 in elem.Descendants())
							{
								if ("Name".Equals(element2.Name.LocalName)) mdf = new MessdatenDataField { Name = element2.Value };
								if ("Value".Equals(element2.Name.LocalName)) mdf.Value = element2.Value;
								if ("Unit".Equals(element2.Name.LocalName))
								{
									mdf.Unit = element2.Value;
									Messdaten.Add(mdf);
									mdf = null;
								}
							}
							break;
						}
					}
					catch (Exception ex)
					{
						ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Failed);
					}
				}
		}

		//TransmissionState validation
		var transmissionState = Messdaten.FirstOrDefault(p => p.Name.ToUpper().Trim() == "TRANSMISSIONSTATE");
		// A TRANSMISSIONSTATE entry of STATE_PENDING or STATE_ERROR, in any case and trimmed,
		// rejects the data; without that entry the stream counts as valid.
		if (transmissionState != null)
			if (transmissionState.Value.ToUpper().Trim().Equals("STATE_PENDING") ||
				transmissionState.Value.ToUpper().Trim().Equals("STATE_ERROR"))
				return false;

		return true;
	}

	public override void ValuesToEmission()
	{
		if (Messung == null) return;

		Messung.ClearMesswerte();

		if (Messdaten == null) return;

		foreach (var data in Messdaten)
			try
			{
				if (string.IsNullOrEmpty(data.Name)) continue;

				if ("Zug/dP".Equals(data.Name))
				{
					var val = double.Parse(data.Value, CultureInfo.InvariantCulture);
					// hPa and mbar values are multiplied by 100, so 0.12 hPa becomes 12; other
					// units are taken unchanged.
					Messung.Em_druck = "HPA".Equals(data.Unit.ToUpper()) || "MBAR".Equals(data.Unit.ToUpper())
						? Convert.ToSingle(val * 100)
						: Convert.ToSingle(val);
				}
				else if (data.Name.Equals("O2"))
				{
					Messung.Em_o2 = data.Value.ToFloatInvariantCulture();
					// B04 records whether O2 ("O") or CO2 ("C") was measured; if both appear, the
					// later entry in Messdaten wins.
					Messung.B04 = "O";
				}
				else if (data.Name.Equals("RefO2", StringComparison.InvariantCultureIgnoreCase))
				{
					Messung.O2_bezug = data.Value.ToFloatInvariantCulture();
				}
				else if (data.Name.Equals("CO2_IR"))
				{
					Messung.Em_co2 = data.Value.ToFloatInvariantCulture();
					Messung.B04 = "C";
				}
				else if (data.Name.Equals("NOx"))
				{
					var typ = GetEinheit(data.Unit);
					Messung.SetNox(data.Value.ToFloatInvariantCulture(), typ);
				}
				else if (data.Name.Equals("CO"))
				{
					var typ = GetEinheit(data.Unit);
					Messung.SetCo(data.Value.ToFloatInvariantCulture(), typ);
				}
				else if (data.Name.Equals("NO"))
				{
					var typ = GetEinheit(data.Unit);
					Messung.SetNoUnv(data.Value.ToFloatInvariantCulture(), typ);
				}
				else if (data.Name.Equals("T.Gas"))
				{
					Messung.Em_abgastemp = data.Value.ToFloatInvariantCulture();
				}
				else if (data.Name.Equals("T.Luft"))
				{
					Messung.Em_heizraumtemp = data.Value.ToFloatInvariantCulture();
				}
				else if (data.Name.Equals("Verlust"))
				{
					Messung.Verlust = data.Value.ToFloatInvariantCulture();
				}
			}
			catch (Exception ex)
			{
				ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Failed);
			}

		SwapTemps();

		// Runs after the swap and fills only whichever of CO2 and O2 is still empty, e.g. Co2Max
		// 12 and O2 3 give CO2 12 * 18 / 21 ≈ 10.29.
		CalcCo2OrO2();
		CalcVerlust();
	}

	// Wenn die Messdaten keinen Verlust liefern, den Wert aus CalcValue übernehmen
	private void CalcVerlust()
	{
		if (Messung.Verlust == null) Messung.Verlust = Messung.CalcValue?.Verlust;
	}

	/// <summary>
	/// Maps the unit text, compared case-sensitively, to the code passed to SetCo, SetNox and
	/// SetNoUnv: ppm 0, mg/m³ 1, mg/kWh 2, and any other text also 0.
	/// </summary>
	private int GetEinheit(string stringEinheit)
	{
		var typ = 0;
		if ("ppm".Equals(stringEinheit))
			typ = 0;
		else if ("mg/m³".Equals(stringEinheit))
			typ = 1;
		else if ("mg/kWh".Equals(stringEinheit)) typ = 2;

		return typ;
	}
}
