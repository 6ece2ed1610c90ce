// Stand-in for AndroidX (AndroidX.Core.Content.ContextCompat): no Android runs here; a colour of the app's resources,
// as values/colors.xml gives it (#RGB, #ARGB, #RRGGBB, #AARRGGBB, or @color/name of another); whether the app holds a
// permission (see PermissionManager).
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace AndroidX.Core.Content
{
    public static partial class ContextCompat
    {
        public static int GetColor(Context context, int id) => ColorValue(ResourceIdManager.GetName("Color", id));

        public static Permission CheckSelfPermission(Context context, string permission) => PermissionManager.Check(permission);

        static int ColorValue(string name)
        {
            // A missing colour throws InvalidOperationException here, while Android throws
            // Resources.NotFoundException.
            var value = ResourceIdManager.LoadXml("values", "colors").Elements("color").FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value.Trim()
                ?? throw new InvalidOperationException($"Resource.Color.{name} is not among the app's colours");
            if (value.StartsWith("@color/")) return ColorValue(value.Substring("@color/".Length));
            // #RGB and #ARGB stand for #RRGGBB and #AARRGGBB
            if (value.Length == 4 || value.Length == 5) value = "#" + string.Concat(value.Substring(1).Select(c => new string(c, 2)));
            return Android.Graphics.Color.ParseColor(value).ToArgb();
        }
    }
}
