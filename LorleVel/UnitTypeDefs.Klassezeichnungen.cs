namespace LorleVel
{
	public static partial class UnitTypeDefs
	{
		/// <summary>
		/// Fenster (Ansichten) unter den Namen der Klassen, die sie zeigen: ihre Ansichts-Ids (GetViewId)
		/// </summary>
		public enum Klassezeichnungen
		{
			/// <summary>
			/// Each value equals its VIEW_ constant, so a cast gives the view id directly; changing
			/// those constants changes these values.
			/// </summary>
			KO_FENSTER_FOTOS = VIEW_FOTOS,
			KO_FENSTER_NOTIZ = VIEW_NOTIZ,
			KO_FENSTER_NEUER_FANG = VIEW_NEUER_FANG,
			KO_FENSTER_BEFUND_AUSWAHL = VIEW_BEFUNDAUSWAHL
		}
	}
}
