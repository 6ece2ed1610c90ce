// Stand-in for the Android platform (Android.Content.ContentResolver, the URI grants): no Android runs here; see
// ContentResolver.cs. A grant given to the app (Context.GrantUriPermission) with GrantPersistableUriPermission may be
// kept (TakePersistableUriPermission), mode by mode; one that was not given cannot.
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace Android.Content
{
    public partial class ContentResolver
    {
        static readonly List<(string Package, string Uri, ActivityFlags Flags)> grants = new List<(string, string, ActivityFlags)>();
        /// <summary>
        /// Kept only in memory, so taken grants end with the process; Android keeps them across
        /// restarts.
        /// </summary>
        static readonly List<UriPermission> persisted = new List<UriPermission>();

        internal static void Grant(string toPackage, Android.Net.Uri uri, ActivityFlags modeFlags) => grants.Add((toPackage, uri.ToString(), modeFlags));

        public IList<UriPermission> PersistedUriPermissions => persisted.ToList();

        public void TakePersistableUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags)
        {
            if (!grants.Any(g => g.Package == ActivityManager.PackageName && g.Uri == uri.ToString()
                    && (g.Flags & ActivityFlags.GrantPersistableUriPermission) != 0 && (g.Flags & modeFlags) == modeFlags))
                throw new Java.Lang.SecurityException($"No persistable permission grants found for {ActivityManager.PackageName} and Uri {uri}");
            var permission = persisted.FirstOrDefault(p => p.Uri.ToString() == uri.ToString());
            if (permission == null) persisted.Add(permission = new UriPermission(uri));
            permission.Modes |= modeFlags;
        }
    }
}
