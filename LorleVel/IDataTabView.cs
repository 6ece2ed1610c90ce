namespace LorleVel
{
	// Schnittstelle für Tab Views im Formular zw. Datenmodul und parent View
	public interface IDataTabView : IDataModul
	{
		/// <summary>
		/// Takes the same int type parameter as SaveFormular and returns pass or fail.
		/// </summary>
		bool CheckMandatoryFields(int type);

		// sichert DataSet, wird im abgeleiteten Formularcontroller überschrieben
		bool SaveFormular(int type);
	}
}
