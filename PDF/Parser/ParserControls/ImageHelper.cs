using System.IO;
using Android.Graphics;
using PDF.Parser.Interfaces;

namespace PDF.Parser.ParserControls
{
    /// <summary>
    /// Bilder für die Dokumentfelder: eine Bitmap (die Unterschrift) als PNG
    /// </summary>
    public class ImageHelper : IImageHelper
    {
        /// <summary>das Bild im Stream als PNG, null, wenn es keines ist</summary>
        public MemoryStream BmptoPng(MemoryStream tmp)
        {
            if (tmp == null)
                return null;
            // Rewound because the caller may have just written the stream.
            tmp.Position = 0;
            var bitmap = BitmapFactory.DecodeStream(tmp);
            if (bitmap == null)
                return null;
            var png = new MemoryStream();
            // PNG is lossless, so the quality value has no effect.
            bitmap.Compress(Bitmap.CompressFormat.Png, 100, png);
            // Frees the bitmap's native memory; the PNG stream is then rewound for the reader.
            bitmap.Recycle();
            png.Position = 0;
            return png;
        }
    }
}
