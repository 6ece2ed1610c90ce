/*
 * Process-checking entry points for Android: the short overload supplies the application path,
 * KillProcess does nothing and the full check returns false for any input.
 */
using static LorleVel.UnitTypeDefs;

namespace MeldaVex.PlattformExtensions;

public static class ClassProcesses
{
     public static bool CheckRunningProcess(string processName, StartingOption option)
    {
        return CheckRunningProcess(processName, option, MHWinExtensions.GetApplicationPath());
    }

    public static void KillProcess(string procName)
    {   
    }

    public static bool CheckRunningProcess(string processName, StartingOption option, string path)
    {
        return false;
    }    
}
