namespace AlvaDor.Views
{
    /// <summary>
    /// Holds a title together with an image resource id or an image path.
    /// </summary>
    public class Title
    {
        /// <summary>
        /// Each constructor sets one image source, and the other stays 0 or null.
        /// </summary>
        public Title(string title, int resImage)
        {
            ResImage = resImage;
            MyTitle = title;
        }
        public Title(string title, string imagePath)
        {
            MyTitle = title;
            ImagePath = imagePath;
        }

        public string MyTitle { get; }
        public int ResImage { get; }
        public string ImagePath { get; }

        /// <summary>
        /// The display text is the title alone.
        /// </summary>
        public override string ToString()
        {
            return MyTitle;
        }
    }
}
