using System;

namespace AlvaDor.Views
{
	/// <summary>
	/// Was der Kunde per E-Mail bekommen darf (Bits von PERSON.EMAILPERMISSION; 0x81: Rechnung per E-Mail)
	/// </summary>
	[Flags]
	public enum EMailPermissions : short
	{
		/// <summary>
		/// These are flags and combine: Email | Rechnung = 0x81. Test single bits with a mask.
		/// </summary>
		Email = 0x01,
		Rechnung = 0x80
	}
}
