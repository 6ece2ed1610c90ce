// Stand-in for the Android platform (Android.OS.RemoteException): no Android runs here; thrown when a call to another
// process fails.
using System;

namespace Android.OS
{
    public class RemoteException : Exception
    {
    }
}
