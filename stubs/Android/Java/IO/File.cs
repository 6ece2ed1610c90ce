// Stand-in for the Android platform (Java.IO.File): no Android runs here; a path on this machine.
namespace Java.IO
{
    public partial class File
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }

        public string Path => AbsolutePath;
    }
}
