namespace PDFParser.Frm.Formfields
{
    /// <summary>
    /// Titel einer Registerkarte in der Leiste des Formulars: Text, Bild (Datei oder Ressource) und ob auf der
    /// Karte noch Pflichtfelder leer sind
    /// </summary>
    public class FrmTitle
    {
        public FrmTitle(string myTitle, string imagePath)
        {
            MyTitle = myTitle;
            ImagePath = imagePath;
        }

        /// <summary>
        /// With a resource image ImagePath stays null; with a path ResImage stays 0.
        /// </summary>
        public FrmTitle(string myTitle, int resImage)
        {
            MyTitle = myTitle;
            ResImage = resImage;
        }

        public string MyTitle { get; }

        public string ImagePath { get; }

        public int ResImage { get; }

        public bool Mandatory { get; set; }

        /// <summary>
        /// The title text is what a list or a bound control shows for this entry.
        /// </summary>
        public override string ToString()
        {
            return MyTitle;
        }
    }
}
