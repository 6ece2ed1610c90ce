/*
 * Answers device questions for the logger: whether the Android SDK level is Lollipop or newer, and
 * which directory holds error files.
 */
namespace BraneRa
{
    using Android.App;
    using Android.OS;
    using System.IO;


    /// <summary>
    /// Klasse: UnitSdkHelper
    /// </summary>
    public static class UnitSdkHelper
    {

        public const string ROOT_DIR = "Beldadex Software Engineering";

        public static bool UseMicrosoftAppCenter()
        {
            return Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop;
        }



        public static DirectoryInfo GetErrorDirectory(string folder)
        {
            
            var rootFilesDir = Path.Combine(Application.Context.FilesDir.AbsolutePath, "AlvaDor");
           
            // CreateDirectory also creates missing parent folders and returns an existing
            // directory without error, so each call yields a usable path.
            var dir = Directory.CreateDirectory(Path.Combine(rootFilesDir, "ERR"));
            return dir;

        }
      

    }
}
