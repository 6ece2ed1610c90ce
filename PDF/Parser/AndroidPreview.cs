using Android.Graphics;
using LorleVel;

namespace PDF.Parser
{
    /// <summary>
    /// Eine Seite der Vorschau eines Befunds; ohne Bild die Kopfzeile mit den Angaben des Befunds
    /// </summary>
    public class AndroidPreview : IPreview
    {
        public AndroidPreview(Bitmap preview)
        {
            Preview = preview;
        }

        public object Preview { get; }

        /// <summary>Seite im Dokument, 0 für die Kopfzeile</summary>
        public int Seite { get; set; }

        public object GetKey()
        {
            return Seite;
        }

        public object GetName()
        {
            // Page 0 is the header and is named "Befund"; other pages are named "Seite n".
            return Seite == 0 ? "Befund" : "Seite " + Seite;
        }
    }
}
