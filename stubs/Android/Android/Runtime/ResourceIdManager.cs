// Stand-in for the Android platform (Xamarin.Android's Android.Runtime.ResourceIdManager): no Android runs here.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        static bool updated;

        // Copies the app's resource ids into the Resource classes of the libraries, by nested class and field name.
        public static void UpdateIdValues()
        {
            if (updated) return;
            updated = true;
            var app = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .Where(t => t.Name == "Resource" && t.IsClass && t.DeclaringType == null).ToList();
            foreach (var target in app)
                foreach (var nested in target.GetNestedTypes())
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly && f.FieldType == typeof(int)))
                        foreach (var source in app.Where(s => s != target))
                        {
                            var value = source.GetNestedType(nested.Name)?.GetField(field.Name, BindingFlags.Public | BindingFlags.Static);
                            if (value != null && value.FieldType == typeof(int)) field.SetValue(null, value.GetValue(null));
                        }
        }
    }
}
