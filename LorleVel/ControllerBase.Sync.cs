namespace LorleVel
{
	public partial class ControllerBase
	{
		// lange Abläufe (Synchronisation) geben zwischen zwei Schritten den anderen Threads Zeit
		public void DoEvents()
		{
			// Thread.Yield only gives the rest of the time slice to another ready thread; it
			// processes no UI messages.
			System.Threading.Thread.Yield();
		}
	}
}
