namespace LorleVel
{
	// Kennzeichnet ein Datenmodul, das der IDataModulProvider erzeugt
	public interface IDataModul
	{
	}
}
