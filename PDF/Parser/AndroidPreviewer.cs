using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using LorleVel;
using MeldaVex.PlattformExtensions;

namespace PDF.Parser
{
    /// <summary>
    /// Vorschau eines Befunds auf Android: die Seitenbilder, die das PDF-Modul liefert, als Bitmaps
    /// </summary>
    public class AndroidPreviewer : IPreviewer
    {
        public List<IPreview> Previews { get; } = new List<IPreview>();

        /// <summary>ein Seitenbild: das Bild im Stream (PNG) oder eine Bitmap</summary>
        public void AddNew(object preview)
        {
            // Input that is neither a Stream nor a Bitmap gives a null bitmap but still counts as
            // a page.
            var bitmap = preview is Stream stream ? BitmapFactory.DecodeStream(stream) : preview as Bitmap;
            // Pages are numbered from 1 in the order they are added, so 0 stays free for the
            // header.
            Previews.Add(new AndroidPreview(bitmap) { Seite = Previews.Count + 1 });
        }

        public object LoadAndResize(string path, int size)
        {
            return path.LoadAndResizeBitmap(size);
        }
    }
}
