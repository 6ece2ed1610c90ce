/*
 * Carries a snapshot of one FTP transfer to event handlers (file, size, mode, outcome, bytes
 * moved, exception), derives a percentage and remaining-time estimate from it, and exposes a
 * settable Cancel flag.
 */
using System;

namespace MeldaVex.FtpService {

    public class FtpTransferEventArgs : EventArgs {

        public DateTime StartTime { get; } = DateTime.Now;

        public FtpTransferEventArgs(string fileName, long fileSize, FtpTransferModes transMode, FtpSucessModes sucess, ulong bytesTransfered, Exception exception, DateTime? startTime = null) {
            FileName = fileName;
            FileSize = fileSize;
            TransferMode = transMode;
            Sucess = sucess;
            BytesTransfered = bytesTransfered;
            Exception = exception;
            // A null start time falls back to the construction moment, so the rate in
            // RemainingTime is measured from then.
            StartTime = startTime ?? DateTime.Now;
        }

        public string FileName { get; }
        public long FileSize { get; }
        public FtpTransferModes TransferMode { get; }
        public FtpSucessModes Sucess { get; }
        public ulong BytesTransfered { get; }
        public Exception Exception { get; }
        /// <summary>
        /// Uses integer division, so 250 of 1000 bytes gives 25; a size of zero or less gives 0.
        /// </summary>
        public int Percentage => FileSize > 0 ? (int)( BytesTransfered * 100 / (ulong)FileSize ) : 0;

        public bool Cancel { get; set; }

        public TimeSpan RemainingTime {
            get {
                // A zero byte count would make the rate zero and the division below invalid.
                if ( BytesTransfered == 0 ) {
                    return TimeSpan.Zero;
                }

                if ( (long)BytesTransfered == FileSize) {
                    return TimeSpan.Zero;
                }

                // Divides the bytes left by the average rate so far: 200 of 1000 bytes in 4 s is
                // 50 B/s, so 800 / 50 gives 16 s.
                return TimeSpan.FromSeconds( ( FileSize - (long)BytesTransfered ) / ( BytesTransfered / ( DateTime.Now - StartTime ).TotalSeconds ) );
              
            }
        }

    }

}
