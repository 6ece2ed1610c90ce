// Stand-in for the Android platform (Android.Util.Log, the priorities the content service logs with): no Android runs
// here; see Log.cs.
using System;

namespace Android.Util
{
    public static partial class Log
    {
        public static int Info(string tag, string msg) => Println('I', tag, msg);

        public static int Warn(string tag, string msg) => Println('W', tag, msg);

        public static int Wtf(string tag, string msg) => Println('F', tag, msg);

        public static int Error(string tag, Exception tr, string msg) => Println('E', tag, msg + Environment.NewLine + tr);
    }
}
