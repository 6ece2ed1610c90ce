// Stand-in for the Android platform (Java.IO.File, in a folder): no Android runs here; a file of that name in the folder.
namespace Java.IO
{
    public partial class File
    {
        /// <summary>
        /// A rooted child replaces the parent here, whereas Java appends it to the parent.
        /// </summary>
        public File(string parent, string child) : this(System.IO.Path.Combine(parent ?? "", child))
        {
        }
    }
}
