// Stand-in for the Android platform (Java.IO.BufferedReader): no Android runs here; reads a reader's text line by line.
namespace Java.IO
{
    public class BufferedReader : Java.Lang.Object
    {
        readonly FileReader reader;

        /// <summary>
        /// This stub takes only a FileReader, whereas Java's BufferedReader wraps any Reader.
        /// </summary>
        public BufferedReader(FileReader reader)
        {
            this.reader = reader;
        }

        // the next line without its line end; null at the end of the text
        public string ReadLine() => reader.Reader.ReadLine();
    }
}
