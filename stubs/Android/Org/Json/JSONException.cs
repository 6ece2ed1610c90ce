// Stand-in for the Android platform (Org.Json.JSONException): no Android runs here; a JSON text could not be read, or
// has no such member.
using System;

namespace Org.Json
{
    public class JSONException : Exception
    {
        public JSONException(string message) : base(message)
        {
        }
    }
}
