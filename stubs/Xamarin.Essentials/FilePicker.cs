// Stand-in for Xamarin.Essentials.FilePicker (Android): the picker lists the pictures of the device's media store (the
// gallery) whose names end as the file types ask, in a dialog over the current activity; the one tapped is the result,
// "Abbrechen" gives none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Provider;
using Android.Widget;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            var activity = Platform.CurrentActivity ?? throw new InvalidOperationException("Platform.Init was not called");
            var extensions = options?.FileTypes?.Extensions;
            var files = new List<string>();
            var cursor = activity.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri,
                new[] { MediaStore.Images.ImageColumns.Data }, null, null, MediaStore.Images.ImageColumns.DateTaken);
            while (cursor.MoveToNext())
            {
                string path = cursor.GetString(0);
                if (File.Exists(path) && (extensions == null || extensions.Any(e => path.EndsWith(e, StringComparison.OrdinalIgnoreCase))))
                    files.Add(path);
            }

            var result = new TaskCompletionSource<FileResult>();
            var list = new ListView(activity) { Adapter = new ArrayAdapter<string>(activity, Android.Resource.Layout.SimpleListItem1, files.Select(Path.GetFileName).ToList()) };
            AlertDialog dialog = null;
            list.ItemClick += (sender, e) =>
            {
                dialog.Dismiss();
                result.TrySetResult(new FileResult(files[e.Position]));
            };
            dialog = new AlertDialog.Builder(activity)
                .SetTitle(options?.PickerTitle)
                .SetView(list)
                .SetNegativeButton("Abbrechen", (sender, e) => result.TrySetResult(null))
                .Show();
            return result.Task;
        }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }

        public FilePickerFileType FileTypes { get; set; }
    }

    public class FilePickerFileType
    {
        public FilePickerFileType(IEnumerable<string> extensions)
        {
            Extensions = extensions.ToList();
        }

        public IReadOnlyList<string> Extensions { get; }

        /// <summary>
        /// Here the image types are file-name endings matched against the gallery's paths; in
        /// Xamarin.Essentials on Android they are MIME types handed to the system's own picker.
        /// </summary>
        public static FilePickerFileType Images { get; } = new FilePickerFileType(new[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp" });
    }
}
