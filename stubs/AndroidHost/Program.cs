// The Android host's part (a stand-in, with stubs/Android): the program. It starts the app on the data folder of
// --data DIR, then reads one command a line from standard input and writes the screen after each (see Host). An
// exception out of the app stops it, as it stops an app on a device.
using System;
using AndroidHost;

string data = null;
for (int i = 0; i + 1 < args.Length; i++)
    if (args[i] == "--data") data = args[i + 1];
if (data == null)
{
    Console.Error.WriteLine("usage: AndroidHost --data DIR");
    return 2;
}
var host = new Host();
try
{
    Console.Write(host.Start(data));
    string line;
    while (!host.Quit && (line = Console.ReadLine()) != null)
        if (line.Trim().Length > 0) Console.Write(host.Execute(line));
}
catch (Exception e)
{
    Console.WriteLine($"the app has stopped: {e}");
    return 1;
}
return 0;
