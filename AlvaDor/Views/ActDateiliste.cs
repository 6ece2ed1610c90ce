using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using BriteDor;
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Der Dateiexplorer der Einstellungen: die Ordner und Dateien im Datenpfad des Geräts als Baum; ein Tippen auf
    /// das Symbol eines Ordners klappt ihn auf oder zu, das Häkchen markiert den Eintrag
    /// </summary>
    [Activity(Label = "Dateien")]
    public class ActDateiliste : ActivityBase
    {
        private readonly List<CheckedFileInfo> dateien = new List<CheckedFileInfo>();
        private AdpFileManager adapter;

        public override int GetViewId() => (int)ActIndices.Dateiliste;

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActDateiliste);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Only the top level of the data path is read at first; folders load their entries
            // when opened.
            dateien.AddRange(Eintraege(new DirectoryInfo(Ctrl.DevInfo.Config.DataPath), 0));
            adapter = new AdpFileManager(new AdapterHostInfo(this, GetViewId()), dateien);
            adapter.OnClickRowItem += (sender, e) =>
            {
                // The clicked entry is looked up by its full path, not by reference.
                var datei = dateien.FirstOrDefault(p => p.FileInfo.FullName == ((CheckedFileInfo)e.Item).FileInfo.FullName);
                if (datei == null)
                    return;
                // Id 1 is the check mark. Any other click toggles a folder and does nothing for
                // files.
                if (e.Id == 1)
                    datei.Checked = !datei.Checked;
                else if (!datei.IsFile)
                    Umschalten(datei);
                // The adapter gets the whole list again after each change.
                adapter.ReloadDataSet(dateien);
            };
            FindViewById<ListView>(Resource.Id.listView).Adapter = adapter;
        }

        // ein Ordner klappt auf (seine Einträge eine Ebene tiefer darunter) oder zu (alle Einträge darunter fallen weg)
        private void Umschalten(CheckedFileInfo ordner)
        {
            int pos = dateien.IndexOf(ordner) + 1;
            if (ordner.DirectoryOpen)
            {
                // Closing removes every following entry that is deeper than the folder, which
                // includes opened subfolders. Removal stops at the first entry on the folder's
                // level or higher.
                while (pos < dateien.Count && dateien[pos].Level > ordner.Level)
                    dateien.RemoveAt(pos);
            }
            else
            {
                // Opening inserts only the direct entries, closed, one level deeper. For example,
                // a level 0 folder at index 2 gets its entries at level 1 from index 3 on.
                dateien.InsertRange(pos, Eintraege((DirectoryInfo)ordner.FileInfo, ordner.Level + 1));
            }
            ordner.DirectoryOpen = !ordner.DirectoryOpen;
        }

        // die Ordner, dann die Dateien eines Ordners, nach Namen
        private static IEnumerable<CheckedFileInfo> Eintraege(DirectoryInfo ordner, int level)
        {
            // A folder that no longer exists yields no entries instead of throwing.
            if (!ordner.Exists)
                return Enumerable.Empty<CheckedFileInfo>();
            return ordner.GetDirectories().OrderBy(p => p.Name).Cast<FileSystemInfo>()
                .Concat(ordner.GetFiles().OrderBy(p => p.Name))
                .Select(p => new CheckedFileInfo(p, level, false));
        }

        protected override void DoOnNext()
        {
            Finish();
        }
    }
}
