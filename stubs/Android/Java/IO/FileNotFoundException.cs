// Stand-in for the Android platform (Java.IO.FileNotFoundException): no Android runs here; a file could not be opened.
namespace Java.IO
{
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}
