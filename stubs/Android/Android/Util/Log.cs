// Stand-in for the Android platform (Android.Util.Log): no Android runs here; the log lines go to standard error,
// as logcat shows them.
using System;

namespace Android.Util
{
    public static partial class Log
    {
        public static int Debug(string tag, string msg) => Println('D', tag, msg);

        public static int Error(string tag, string msg) => Println('E', tag, msg);

        static int Println(char priority, string tag, string msg)
        {
            string line = $"{priority}/{tag}: {msg}";
            Console.Error.WriteLine(line);
            return line.Length + 1;
        }
    }
}
