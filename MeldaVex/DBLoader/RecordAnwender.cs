/*
 * A user record whose Typ code drives the client flags. Codes 4 and 6 are Windows clients, 5 and 7
 * mobile ones, 4 and 5 active and 6 and 7 suspended; 2, 4 and 5 take part in Sync. It also hands
 * out order numbers from a running counter held in Auftraglfdnr.
 */
using System;
using System.Data;
using System.Globalization;
using ValreVio;
using LorleVel;

namespace MeldaVex.DBLoader;

public class RecordAnwender : EAnwender
{
	private int gid;

	public bool ChangesAvailable { get; set; }

	public DbParams Login { get; }

	public DeviceInformation? DeviceInformation { get; set; }

	public bool NeedNewDatabase { get; set; }

	public int Gid => gid;

	public short AnwenderTyp
	{
		get
		{
			if (!string.IsNullOrEmpty(Typ))
			{
				// A non-numeric Typ throws here. An empty or null Typ gives 0, so IsClient is
				// false.
				return short.Parse(Typ);
			}
			return 0;
		}
	}

	public bool Sync => Typ == "2" || Typ == "4" || Typ == "5";

	public bool IsAndroidClient => Typ == "5" || Typ == "7";

	public bool IsWindowsClient => Typ == "4" || Typ == "6";

	public bool IsMobile => Typ == "5" || Typ == "7";

	public bool IsClient => AnwenderTyp >= 4;

	public bool IsActivClient => Typ == "4" || Typ == "5";

	public bool IsSuspended => Typ == "6" || Typ == "7";

	public bool MitRechnungen
	{
		get
		{
			if (Typ == "4" || Typ == "6")
			{
				if (!string.IsNullOrEmpty(Options))
				{
					return Options.StartsWith("R");
				}
				return false;
			}
			return false;
		}
	}

	public RecordAnwender()
	{
		Login = new DbParams();
		NeedNewDatabase = false;
	}

	public override bool LoadProperty(IDataReader reader, string propName, int index)
	{
		switch (propName)
		{
			case "GID":
				gid = reader.GetInt32(index);
				return true;
			case "TYP":
				bool num = base.LoadProperty(reader, propName, index);
				return num;
			default:
				return base.LoadProperty(reader, propName, index);
		}
	}

	private int GetLfdAuftragNr()
	{
		if (!base.Auftraglfdnr.HasValue)
		{
			base.Auftraglfdnr = 1;
			return 1;
		}
		base.Auftraglfdnr++;
		return base.Auftraglfdnr.Value;
	}

	public string GetAuftragNr(short? jr)
	{
		// Each call advances Auftraglfdnr, which starts at 1 when unset. With Nr 12 and the
		// counter at 4, the text is the year minus 2000 followed by "/12-5". A null jr takes the
		// current year.
		return (jr ?? DateTime.Today.Year) - 2000 + "/" + base.Nr + "-" + GetLfdAuftragNr().ToString(CultureInfo.InvariantCulture);
	}

	public void Suspend()
	{
		if (Typ == "4")
		{
			Typ = "6";
		}
		if (Typ == "5")
		{
			Typ = "7";
		}
	}
}
