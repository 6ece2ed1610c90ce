// Stand-in for the Android platform (Java.IO.File, folders): no Android runs here; a file in a folder, whether it
// exists, and the folder made with its parents.
using System.IO;

namespace Java.IO
{
    public partial class File
    {
        /// <summary>
        /// A null parent throws here, whereas Java then takes the child alone.
        /// </summary>
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child))
        {
        }

        public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);

        public bool Mkdirs()
        {
            if (Exists()) return false;
            Directory.CreateDirectory(AbsolutePath);
            return true;
        }
    }
}
