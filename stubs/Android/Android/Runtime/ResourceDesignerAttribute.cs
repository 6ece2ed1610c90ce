// Stand-in for the Android platform (Xamarin.Android's Android.Runtime.ResourceDesignerAttribute): no Android runs here;
// names an assembly's Resource class, and which one is the app's. Here all parts are one assembly, so it may stand more than once.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }
}
