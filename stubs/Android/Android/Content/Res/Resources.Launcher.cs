// Stand-in for the Android platform (Android.Content.Res.Resources, booleans): no Android runs here; a boolean of the
// app's resources as values/bools.xml gives it.
using System;
using System.Linq;
using Android.Runtime;

namespace Android.Content.Res
{
    public partial class Resources
    {
        public bool GetBoolean(int id)
        {
            string name = ResourceIdManager.GetName("Boolean", id);
            var value = ResourceIdManager.LoadXml("values", "bools").Elements("bool").FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value.Trim()
                ?? throw new InvalidOperationException($"Resource.Boolean.{name} is not among the app's booleans");
            return bool.Parse(value);
        }
    }
}
