namespace AlvaDor.Engine
{
	/// <summary>
	/// Meldungen der Bearbeitungsmodule an den Controller
	/// </summary>
	public static class NotifyTypes
	{
		// Telefondaten einer Person wurden geändert, die Listen laden neu
		public const int RefreshDatalist = LorleVel.UnitTypeDefs.DCID_TELCHANGED;
	}
}
