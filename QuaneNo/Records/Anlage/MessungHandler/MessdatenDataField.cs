/*
 * Holds one reading as text (name, value, unit, description, error), plus the lookup entries that
 * tie QR code numbers to ZIV names, units and devices.
 */
namespace QuaneNo.Records.Anlage.MessungHandler;

public class MessdatenDataField
{
	/// <summary>
	/// Unset text fields become empty strings, whereas the parameterless constructor leaves them
	/// null.
	/// </summary>
	public MessdatenDataField(string name, string value)
	{
		Name = name;
		Value = value;
		Error = "";
		Unit = "";
		Bezeichnung = "";
	}

	/// <summary>
	/// Takes the name and unit from the type table entry.
	/// </summary>
	public MessdatenDataField(Messtyp messtyp, string value)
	{
		Name = messtyp.ZIVName;
		Unit = messtyp.Unit;
		Value = value;
		Error = "";
		Bezeichnung = "";
	}

	public MessdatenDataField(string name, MessdatenDataField copy)
	{
		Name = name;
		Value = copy.Value;
		Error = copy.Error;
		Unit = copy.Unit;
		Bezeichnung = copy.Bezeichnung;
	}

	public MessdatenDataField()
	{
	}

	public string Name { get; set; }
	public string Value { get; set; }
	public string Bezeichnung { get; set; }
	public string Error { get; set; }
	public string Unit { get; set; }
}

public class Messeinheit
{
	public Messeinheit(int qrcode, string ziv, string einheit)
	{
		QRCodeNummer = qrcode;
		ZIVName = ziv;
		Einheit = einheit;
	}

	public int QRCodeNummer { get; set; }
	public string ZIVName { get; set; }
	public string Einheit { get; set; }
}

/// <summary>
/// The handlers match Geraet with Contains, e.g. "T" or "W", to pick the entries for one device.
/// </summary>
public class Messtyp
{
	public Messtyp(int qrcode, string geraet, string ziv, string typ, string unit = null)
	{
		QRCodeNummer = qrcode;
		ZIVName = ziv;
		Typ = typ;
		Unit = unit;
		Geraet = geraet;
	}

	public int QRCodeNummer { get; private set; }
	public string ZIVName { get; private set; }
	public string Typ { get; private set; }
	public string Unit { get; private set; }
	public string Geraet { get; private set; }
}
