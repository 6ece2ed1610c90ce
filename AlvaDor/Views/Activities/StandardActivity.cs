using AlvaDor.Engine;

namespace AlvaDor.Views.Activities
{
	/// <summary>
	/// Basisklasse der Activities, die den Bearbeitungssatz der Anlagen (Feuerstätte, Abgasanlage) des Objekts
	/// bearbeiten (ActNeuesFeuer, ActNeuerFang); die Fragmente und Helfer erreichen darüber das Anlagenmodul.
	/// </summary>
	public abstract class StandardActivity : ActivityBase
	{
		#region Properties
		/// <summary>
		/// Anlagenmodul des aktuellen Objekts
		/// </summary>
		public DataDetailAnlage Dm => Ctrl.Dm.DmObjekt.DtAnlage;

		/// <summary>
		/// Das Gerät ist ein Tablet (Ressource isTablet)
		/// </summary>
		public bool IsTablet => Resources.GetBoolean(Resource.Boolean.isTablet);
		#endregion
	}
}
