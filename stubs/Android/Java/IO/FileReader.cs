// Stand-in for the Android platform (Java.IO.FileReader): no Android runs here; reads the text of a file (UTF-8, the
// platform's default). A file that cannot be opened throws FileNotFoundException (an IOException), as in Java.
namespace Java.IO
{
    public class FileReader : Java.Lang.Object
    {
        public FileReader(string fileName)
        {
            try
            {
                Reader = new System.IO.StreamReader(fileName);
            }
            catch (System.IO.IOException e)
            {
                throw new FileNotFoundException(fileName + ": " + e.Message);
            }
        }

        internal System.IO.TextReader Reader { get; }
    }
}
