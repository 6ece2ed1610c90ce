// Stand-in for the Android platform (Android.Content.Res.Resources, booleans): no Android runs here; a boolean resource
// of the app, from its values/bools.xml.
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
            var value = ResourceIdManager.LoadXml("values", "bools").Elements("bool").FirstOrDefault(e => (string)e.Attribute("name") == name)
                ?? throw new NotFoundException($"Resource.Boolean.{name} is not among the app's booleans");
            return bool.Parse(value.Value.Trim());
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
