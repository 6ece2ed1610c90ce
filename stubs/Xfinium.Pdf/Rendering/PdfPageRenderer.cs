// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Rendering.PdfPageRenderer): a renderer. PdfSharpCore draws
// no pages, so this plain stand-in lets its callers run: it gives a blank white PNG of the page's size at the
// asked resolution (ImageSharp), not the page's content.
using System;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Xfinium.Pdf.Rendering
{
    public class PdfPageRenderer
    {
        readonly PdfPage page;

        public PdfPageRenderer(PdfPage page)
        {
            this.page = page;
        }

        /// <summary>The page as a PNG image in a stream at position 0.</summary>
        public MemoryStream ConvertPageToImage(PdfRendererSettings settings)
        {
            var width = Math.Max(1, (int)Math.Ceiling(page.Width * settings.DpiX / 72));
            var height = Math.Max(1, (int)Math.Ceiling(page.Height * settings.DpiY / 72));
            var stream = new MemoryStream();
            using (var image = new Image<Rgba32>(width, height, Color.White))
                image.SaveAsPng(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
