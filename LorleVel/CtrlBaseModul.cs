namespace LorleVel
{
	// Modul, das für einen Controller arbeitet
	public class CtrlBaseModul : IDataModul
	{
		public CtrlBaseModul(ControllerBase cont)
		{
			Ctrl = cont;
		}

		/// <summary>
		/// Set once in the constructor and cannot be replaced later.
		/// </summary>
		public ControllerBase Ctrl { get; }
	}
}
