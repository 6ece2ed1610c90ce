/*
 * Extends the platform adapter with a process check by name under a StartingOption; one overload
 * also takes a path.
 */
namespace LorleVel
{
	// Plattformübergreifende Schnittstelle, Basis für WinPlattformAdapter
	public interface IWinPlattformAdapter : IPlattformAdapter
	{
		bool CheckRunningProcess(string processName, UnitTypeDefs.StartingOption option, string path);
		bool CheckRunningProcess(string processName, UnitTypeDefs.StartingOption option);
	}
}
