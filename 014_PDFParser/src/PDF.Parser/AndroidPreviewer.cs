using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using LorleVel;
using MeldaVex.PlattformExtensions;

namespace PDF.Parser
{
    /// <summary>
    /// Die Vorschau eines Befundes auf Android: die Seiten als Bitmaps (die Seitenbilder des PDF-Renderers kommen als Bildstrom)
    /// </summary>
    public class AndroidPreviewer : IPreviewer
    {
        public List<IPreview> Previews { get; } = new List<IPreview>();

        public void AddNew(object preview)
        {
            var stream = preview as Stream;
            if (stream != null)
            {
                stream.Position = 0;
                preview = BitmapFactory.DecodeStream(stream);
            }

            Previews.Add(new AndroidPreview(preview as Bitmap));
        }

        public object LoadAndResize(string path, int size)
        {
            return path.LoadAndResizeBitmap(size);
        }
    }
}
