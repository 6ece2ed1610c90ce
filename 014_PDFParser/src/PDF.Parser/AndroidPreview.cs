using Android.Graphics;
using LorleVel;

namespace PDF.Parser
{
    /// <summary>
    /// Eine Seite der Befundvorschau (ohne Bild: der Kopf mit den Angaben zum Befund)
    /// </summary>
    public class AndroidPreview : IPreview
    {
        public AndroidPreview(Bitmap preview)
        {
            Preview = preview;
        }

        public object Preview { get; }

        public object GetKey()
        {
            return Preview;
        }

        public object GetName()
        {
            return Preview == null ? "Befund" : "Seite";
        }
    }
}
