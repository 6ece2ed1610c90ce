using MeldaVex.GZip;

namespace WNGlobals
{
	/// <summary>
	/// Gemeinsame Werte der Anwendung; jeder Bereich ergänzt seine in einem eigenen Teil der Klasse.
	/// </summary>
	public static partial class UnitGlobals
	{
		/// <summary>
		/// Kennwort der Zip-Dateien, die Gerät und Büro beim Datenabgleich austauschen
		/// </summary>
		public static string GetZipKey()
		{
			// The password is looked up by the string form of KO_FTPKEY and is not kept in this
			// class.
			return UnitLogin.GetPw(UnitLogin.KO_FTPKEY.ToString());
		}
	}
}
