// Stand-in for the Android platform (Xamarin.Android's Android.Runtime.ResourceIdManager): no Android runs here.
// The app's Resource class (named by ResourceDesignerAttribute with IsApplication) holds the resource ids; the app's
// resources themselves (layout/*.xml, values/*.xml) ship in the app's assembly as embedded resources named folder/file.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        static bool updated;
        static Type appResource;
        static Assembly app;

        // the installed app's assembly (set by the host), whose Resource class is the app's
        internal static Assembly App
        {
            set
            {
                app = value;
                appResource = null;
                updated = false;
            }
        }

        internal static Type AppResource => appResource ??= (app != null ? new[] { app } : AppDomain.CurrentDomain.GetAssemblies())
            .SelectMany(a => a.GetCustomAttributes<ResourceDesignerAttribute>().Where(d => d.IsApplication).Select(d => a.GetType(d.FullName)))
            .FirstOrDefault(t => t != null);

        // Copies the app's resource ids into the Resource classes of the libraries, by nested class and field name.
        public static void UpdateIdValues()
        {
            var app = AppResource;
            if (updated || app == null) return;
            updated = true;
            var targets = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .Where(t => t.Name == "Resource" && t.IsClass && t.DeclaringType == null && t != app).ToList();
            foreach (var target in targets)
                foreach (var nested in target.GetNestedTypes())
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly && f.FieldType == typeof(int)))
                    {
                        var value = app.GetNestedType(nested.Name)?.GetField(field.Name, BindingFlags.Public | BindingFlags.Static);
                        if (value != null && value.FieldType == typeof(int)) field.SetValue(null, value.GetValue(null));
                    }
        }

        // the id of the app's resource Resource.<kind>.<name>
        internal static int GetId(string kind, string name)
        {
            var fields = AppResource?.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static);
            var field = fields?.FirstOrDefault(f => f.Name == name) ?? fields?.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
            if (field == null) throw new InvalidOperationException($"Resource.{kind}.{name} is not among the app's resources");
            return (int)field.GetValue(null);
        }

        // the name of the app's resource Resource.<kind> with the id
        internal static string GetName(string kind, int id)
        {
            var field = AppResource?.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id);
            return field?.Name ?? throw new InvalidOperationException($"no Resource.{kind} with id 0x{id:x8} among the app's resources");
        }

        // an id as a layout names it: @+id/name or @id/name for the app's, @android:id/name for the platform's
        internal static int ResolveId(string reference)
        {
            const string platform = "@android:id/";
            if (reference.StartsWith(platform))
            {
                var field = typeof(Resource.Id).GetFields().FirstOrDefault(f => string.Equals(f.Name, reference.Substring(platform.Length), StringComparison.OrdinalIgnoreCase));
                return field != null ? (int)field.GetValue(null) : throw new InvalidOperationException($"no platform id {reference}");
            }
            return GetId("Id", reference.Substring(reference.IndexOf('/') + 1));
        }

        // a text as a resource XML gives it: @string/name from values/strings.xml, else as it stands
        internal static string ResolveString(string value)
        {
            const string reference = "@string/";
            if (!value.StartsWith(reference)) return value;
            string name = value.Substring(reference.Length);
            return LoadXml("values", "strings").Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value
                ?? throw new InvalidOperationException($"Resource.String.{name} is not among the app's strings");
        }

        // the XML file folder/name.xml of the app's resources
        internal static XElement LoadXml(string folder, string name)
        {
            var assembly = AppResource?.Assembly ?? throw new InvalidOperationException("the app's Resource class is not loaded");
            var path = assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, $"{folder}/{name}.xml", StringComparison.OrdinalIgnoreCase))
                ?? throw new FileNotFoundException($"the app has no resource {folder}/{name}.xml");
            using var stream = assembly.GetManifestResourceStream(path);
            return XDocument.Load(stream).Root;
        }
    }
}
