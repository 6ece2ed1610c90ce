/*
 * Contract with read-only template paths and a short value, plus three PDF strings callers may
 * set.
 */
namespace MeldaVex.DBLoader
{
    public interface IPdfConfiguration
    {
        string PdfVorlagenPath { get; }
        string PdfDaten { get; set; }
        string PdfProtokolle { get; set; }
        string PdfErr { get; set; }
        string WordVorlagen { get; }
        short VerhaltenPflichtfelder { get; }
    }
}
