namespace LorleVel
{
	// Schnittstelle für die Erstellung von DataModulen
	public interface IDataModulProvider
	{
		// erzeugt neues Datenmodul
		IDataModul GetDataModul(string modulName);

		IDataModul CreateDataModul(string moduleName);

		/// <summary>
		/// Read-write, so callers can replace the module currently in use.
		/// </summary>
		IDataModul UsedDataModul { get; set; }
	}
}
