// Stand-in for the Android platform (Android.OS.Process): no Android runs here; the app's process is this one.
namespace Android.OS
{
    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        // the user id the app runs as; the one app installed here has the first id of the apps' range
        public static int MyUid() => 10000;
    }
}
