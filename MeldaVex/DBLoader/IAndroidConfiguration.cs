/*
 * Extends the database configuration with detection results for several devices, an
 * AndroidSettings record and SaveSettings, and methods to write a shared file from a stream or
 * load one into a recipient.
 */
using MiraVex;

using LorleVel;
using RalbeDor;

namespace MeldaVex.DBLoader
{
    public interface IAndroidConfiguration : IDbConfiguration
    {
        int? KassandroDetected { get; set; }
        int? TimeChimDetected { get; set; }
        int? SketchChimDetected { get; set; }
        bool StarPrinterDetected { get; set; }
        IRecordSettings AndroidSettings { get; }
        void SaveSettings();
        void WriteSharedFile(string file, System.IO.Stream stream);

        void LoadSharedFile(string file, ISharedFileRecipient recipient);

    }
}
