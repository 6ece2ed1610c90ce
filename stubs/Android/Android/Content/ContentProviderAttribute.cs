// Stand-in for the Android platform (Xamarin.Android's Android.Content.ContentProviderAttribute): no Android runs here;
// what the manifest says of a content provider: the authorities it serves (PackageManager.InstallComponents reads them).
using System;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities)
        {
            Authorities = authorities;
        }

        public string[] Authorities { get; }

        public bool Enabled { get; set; }

        public bool Exported { get; set; }

        public string Name { get; set; }

        public bool MultiProcess { get; set; }

        public bool Syncable { get; set; }

        public string Permission { get; set; }
    }
}
