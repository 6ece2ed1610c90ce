// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Rendering.PdfRendererSettings): the resolution of a rendered page.
namespace Xfinium.Pdf.Rendering
{
    public class PdfRendererSettings
    {
        public double DpiX { get; set; }

        public double DpiY { get; set; }
    }
}
