/*
 * RecKesa is a flat record: GetKey returns Id, while GetName and Anzeige both return Bezeichnung
 * for selection and display.
 */
using LorleVel;

namespace MeldaVex.DBConnection
{
	/// <summary>
	/// Entität Kesa ohne Relationen
	/// </summary>
	public class RecKesa : IKesaHersteller, IKesa, IRecAnzeige, ISelectable
	{
		public object GetKey()
		{
			return Id;
		}

		public object GetName()
		{
			return Bezeichnung;
		}

		public string Anzeige { get { return Bezeichnung; } }
		public int? Id { get; set; }
    public int? Herstellerid { get; set; }
    public string Bezeichnung { get; set; }
    public string Kurzbezeichnung { get; set; }
	}
}
