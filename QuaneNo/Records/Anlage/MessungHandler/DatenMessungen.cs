using System;
using System.Collections.Generic;
using System.Linq;
using BraneRa;
using static BraneRa.DalnoNor;
using LorleVel;
using QuaneNo.Records.Anlage.CalcHandler;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.MessungHandler;

/// <summary>
/// Base for the device parsers. FillData fills Messdaten from a raw stream, and ValuesToEmission
/// writes those entries into the RecordMessung passed at construction.
/// </summary>
public abstract class DatenMessungen
{
	protected DatenMessungen(RecordMessung messung)
	{
		Messung = messung;
	}

	protected RecordMessung Messung { get; }

	/// <summary>
	/// None of the parsers clear this list, so a second FillData call appends to the entries
	/// already there.
	/// </summary>
	public List<MessdatenDataField> Messdaten { get; } = new List<MessdatenDataField>();

	public abstract void ValuesToEmission();

	public abstract bool FillData(string datastream, UnitTypeDefs.MessungsParser option = UnitTypeDefs.MessungsParser.Default);

	// Filtert die vorhandenen Message-Geräte für das gerade vorhanden. Wichtig, da es
	// bei Ecom mehreren Geräte haben kann
	public static List<int> GetSuitableMessDevice(string deviceName)
	{
		var result = new List<int>();
		foreach (var kv in WNGlobals.UnitGlobals.MESSGERAETEHERSTELLER)
		{
			foreach (var gerate in kv.Value)
			{
				deviceName = deviceName.Replace("Ä", "Ae").Replace("Ö", "Oe").Replace("Ü", "Ue").Replace("ü", "ue")
					.Replace("ö", "oe").Replace("ä", "ae");
				if (deviceName.Contains(gerate.ToLower().Trim(),StringComparison.InvariantCultureIgnoreCase))
				{
					WNGlobals.UnitGlobals.VERFUEGBAREMESSGERAETE.TryGetValue(kv.Key, out var gg);
					if (gg != null)
					{
						foreach (var geraet in gg)
							if (deviceName.Contains(geraet.Value,StringComparison.InvariantCultureIgnoreCase))
								result.Add(geraet.Key);
						// result also holds matches from earlier manufacturers, so this fallback
						// only fires while nothing at all has been collected.
						if (result.Count <= 0) // Fallback: wenn nichts gefunden wird, Alle gefundenen zurückgeben
							foreach (var geraet in gg)
								result.Add(geraet.Key);
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Verlässt sich einzig darauf, das die übergebene Zahl vom corret Type ist
	/// </summary>
	public Messtyp ParseType(string type)
	{
		// int.Parse throws on a non-numeric type. The "T" filter matches both "T" and "WT"
		// entries, so "70" yields the CO_Unverd entry and not the "W" one.
		return ZivMessungen.Messtypen.FirstOrDefault(x => x.QRCodeNummer == int.Parse(type) && x.Geraet.Contains("T"));
	}

	/// <summary>
	/// Fills in only whichever of CO2 and O2 is missing. If both are present or both are missing,
	/// the record is left unchanged. With Co2Max 15, an O2 of 7 gives CO2 = 15 * 14 / 21 = 10, and
	/// a CO2 of 10 gives O2 = 21 - 210 / 15 = 7.
	/// </summary>
	protected void CalcCo2OrO2()
	{
		try
		{
			if (Messung?.CalcValue?.Co2Max != null)
			{
				if (Messung.Em_co2 == null && Messung.Em_o2 != null)
				{
					//Co2Max * (21 - O2) / 21
					Messung.Em_co2 = Messung.CalcValue.Co2Max * (21 - Messung.Em_o2) / 21;
				}
				else if (Messung.Em_o2 == null && Messung.Em_co2 != null)
				{
					//21 - Co2 * 21 /Messung.CalcValue.Co2Max
					Messung.Em_o2 = 21 - ((21 * Messung.Em_co2) / Messung.CalcValue.Co2Max);
				}
			}
		}
		catch (Exception ex)
		{
			ErrorCollector.Instance.Add(ex, MessageStatus.Failed);
		}
	}

	protected void SwapTemps()
	{
		try
		{
			// Es kann vorkommen, das Abgastermperatur und Heizraumtemperatur vertauscht sind - Tauschen
			if (Messung?.Em_abgastemp != null && Messung?.Em_heizraumtemp != null)
			{

				// Swaps only when both values are set and the room temperature is strictly higher;
				// equal values stay where they are.
				var ahtemp = Messung?.Em_heizraumtemp;
				var aatemp = Messung?.Em_abgastemp;

				//Die höhere Temperatur ist die Abgastemperatur
				if (ahtemp > aatemp)
				{
					var hold = Messung.Em_abgastemp;
					Messung.Em_abgastemp = Messung.Em_heizraumtemp;
					Messung.Em_heizraumtemp = hold;
				}
			}
		}
		catch (Exception ex)
		{
			ErrorCollector.Instance.Add(ex, MessageStatus.Failed);
		}
	}
}
