/*
 * A RecordChange that also loads the TABNAME and JAHR columns; every other column is handed to the
 * RecordChange loader.
 */
using System.Data;
using LorleVel;

namespace MeldaVex.DBLoader;

public class RecordActivity : RecordChange
{
	public string? Tabname { get; set; }

	public short? Jahr { get; set; }

	public override bool LoadProperty(IDataReader reader, string propName, int index)
	{
		switch (propName)
		{
		case "TABNAME":
			Tabname = reader.GetString(index);
			return true;
		case "JAHR":
			Jahr = reader.ReadShortValue(index);
			return true;
		default:
			return base.LoadProperty(reader, propName, index);
		}
	}
}
