// Stand-in for the Android platform (Android.OS.Environment): no Android runs here; the names of the standard folders.
namespace Android.OS
{
    public static class Environment
    {
        public static string DirectoryPictures { get; } = "Pictures";
    }
}
