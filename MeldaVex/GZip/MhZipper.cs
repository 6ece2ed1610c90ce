using System;
using System.IO;
using System.IO.Compression;

namespace MeldaVex.GZip
{
    /// <summary>
    /// GZip helpers on System.IO.Compression.GZipStream, with byte-array, stream-to-stream and
    /// in-place stream overloads.
    /// </summary>
    public static class GZIP
    {
        // The length of a buffer used for moving data from one stream to another.
        private const int BUFFER_SIZE = 4096;

        // Error thrown (or reason given) when a stream that is not readable is passed into the Compress method.
        private const string CAN_NOT_READ = "Can not read.";

        // Error thrown (or reason given) when a stream that is not writable is passed into the Compress method.
        private const string CAN_NOT_WRITE = "Can not write.";

        // Error thrown (or reason given) when a stream that can not reset its position is passed into the Compress method.
        private const string CAN_NOT_SEEK = "Can not seek.";

        /// <summary>
        /// Compress the supplied byte.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>Compressed bytes.</returns>
        public static byte[] Compress(byte[] bytes)
        {
            // The source may not be null.
            if (bytes == null)
                throw new ArgumentNullException("bytes");

            using (var inStream = new MemoryStream(bytes))
            {
                // ToArray runs after the inner Compress has disposed its GZipStream, which writes
                // the gzip trailer; reading earlier would give incomplete data.
                using (var outStream = new MemoryStream())
                {
                    // Compress.
                    Compress(inStream, outStream);

                    // Return the compressed bytes.
                    return outStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Replaces the stream's whole content with its compressed form, reading from position 0
        /// whatever the current position. The result is built in memory first, because reading and
        /// overwriting the same stream at once would corrupt it. Afterwards the position sits at
        /// the end of the data.
        /// </summary>
        public static void Compress(Stream stream)
        {
            // The stream may not be null.
            if (stream == null)
                throw new ArgumentNullException("stream");

            // We must be able to read from the stream.
            if (!stream.CanRead)
                throw new ArgumentException(CAN_NOT_READ, "stream");

            // We must be able to write to the stream.
            if (!stream.CanWrite)
                throw new ArgumentException(CAN_NOT_WRITE, "stream");

            // We must be able to reset the position within the stream.
            if (!stream.CanSeek)
                throw new ArgumentException(CAN_NOT_SEEK, "stream");

            // Create a temp stream.
            using (var output = new MemoryStream())
            {
                // Reset the position in the source.
                stream.Position = 0;

                // Compress the passed stream into the temporary one.
                Compress(stream, output);

                // Reset the position within the temporary stream.
                output.Position = 0;

                // Reset the position within the source stream.
                stream.Position = 0;

                // Set the length of the source stream to match that of the temporary one.
                stream.SetLength(output.Length);

                // Create a byte array that can contain chunks from the temporary stream.
                var buffer = new byte[BUFFER_SIZE];

                // Keep looping as long as we can read more from the temporary stream.
                while (true)
                {
                    // Read a chunk from the temporary stream into our byte array.
                    var read = output.Read(buffer, 0, buffer.Length);

                    // If we did not read anything then we are done.
                    if (read == 0)
                        break;

                    // Write the chunk to the source.
                    stream.Write(buffer, 0, read);
                }
            }

            // Flush anything that was not written yet.
            stream.Flush();
        }

        /// <summary>
        /// Compress the supplied stream.
        /// </summary>
        /// <param name="uncompressed">The uncompressed stream.</param>
        /// <param name="compressed">The compressed stream.</param>
        public static void Compress(Stream uncompressed, Stream compressed)
        {
            // The source may not be null.
            if (uncompressed == null)
                throw new ArgumentNullException("uncompressed");

            // The target may not be null.
            if (compressed == null)
                throw new ArgumentNullException("compressed");

            // We must be able to read from the source.
            if (!uncompressed.CanRead)
                throw new ArgumentException(CAN_NOT_READ, "uncompressed");

            // We must be able to write to the target.
            if (!compressed.CanWrite)
                throw new ArgumentException(CAN_NOT_WRITE ,"compressed");


            // leaveOpen keeps compressed usable for the caller. Disposing the GZipStream, not
            // Flush, completes the gzip data. Reading starts at the current position of
            // uncompressed, and the target is not rewound.
            using (var converter = new GZipStream(compressed, CompressionMode.Compress, true))
            {
                // Create a byte array that can contain chunks from the source.
                var bytes = new byte[BUFFER_SIZE];

                // Keep looping as long as we can read more from the source.
                while (true)
                {
                    // Read a chunk from the source.
                    var read = uncompressed.Read(bytes, 0, bytes.Length);

                    // If we did not read anything then we are done.
                    if (read == 0)
                        break;

                    // Write the chunk to the target.
                    converter.Write(bytes, 0, read);
                }

                // Flush anything that was not written yet.
                converter.Flush();
            }
        }

        /// <summary>
        /// Decompesses the specified bytes.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>Decompressed bytes.</returns>
        public static byte[] Decompress(byte[] bytes)
        {
            // The source may not be null.
            if (bytes == null)
                throw new ArgumentNullException("bytes");

            // Declare the temporary buffer.
            using (var inStream = new MemoryStream(bytes))
            {
                // Input that is not valid gzip data throws InvalidDataException.
                using (var outStream = new MemoryStream())
                {
                    // Decompress.
                    Decompress(inStream, outStream);

                    // Return the decompressed bytes.
                    return outStream.ToArray();
                }
            }
        }

        /// <summary>
        /// In-place counterpart of Compress(Stream): decompresses the whole content from position 0
        /// into memory, then overwrites the stream with it and sets its length.
        /// </summary>
        public static void Decompress(Stream stream)
        {
            // The source may not be null.
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // We must be able to read from the source.
            if (!stream.CanRead)
            {
                throw new ArgumentException(CAN_NOT_READ, "stream");
            }

            // We must be able to write to the target.
            if (!stream.CanWrite)
            {
                throw new ArgumentException(CAN_NOT_WRITE, "stream");
            }

            // We must be able to reset the position within the source stream.
            if (!stream.CanSeek)
            {
                throw new ArgumentException(CAN_NOT_SEEK, "stream");
            }

            // Create a memory stream to hold the result of the decompression.
            using (var output = new MemoryStream())
            {
                // Reset the position in the source.
                stream.Position = 0;

                // Decompress the source into the output.
                Decompress(stream, output);

                // Reset the position in the temporary target.
                output.Position = 0;

                // Reset the position in the source.
                stream.Position = 0;

                // Set the length of the source stream to match that of the temporary one.
                stream.SetLength(output.Length);

                // Create a byte array that can contain chunks from the temporary stream.
                var buffer = new byte[BUFFER_SIZE];

                // Keep looping as long as we can read more from the temporary stream.
                while (true)
                {
                    // Read a chunk from the temporary stream into our byte array.
                    var read = output.Read(buffer, 0, buffer.Length);

                    // If we did not read anything then we are done.
                    if (read == 0)
                        break;

                    // Write the chunk to the source.
                    stream.Write(buffer, 0, read);
                }
            }

            // Flush anything that was not written yet.
            stream.Flush();
        }

        /// <summary>
        /// Decompress the supplied stream.
        /// </summary>
        /// <param name="compressed">The compressed stream.</param>
        /// <param name="uncompressed">The uncompressed stream.</param>
        public static void Decompress(Stream compressed, Stream uncompressed)
        {
            // The source may not be null.
            if (compressed == null)
                throw new ArgumentNullException("compressed");

            // The target may not be null.
            if (uncompressed == null)
                throw new ArgumentNullException("uncompressed");

            // We must be able to read from the source.
            if (!compressed.CanRead)
                throw new ArgumentException(CAN_NOT_READ, "compressed");

            // We must be able to write to the target.
            if (!uncompressed.CanWrite)
                throw new ArgumentException(CAN_NOT_WRITE, "uncompressed");

            // Reads from the current position of compressed, and leaveOpen keeps that stream open.
            // The target is flushed but not rewound, so callers must reset its position before
            // reading.
            using (var gzipTarget = new GZipStream(compressed, CompressionMode.Decompress, true))
            {
                // Create a byte array that can contain chunks from the source.
                var bytes = new byte[BUFFER_SIZE];

                // Keep looping as long as we can read more from the source.
                while (true)
                {
                    // Read a chunk from the source.
                    var read = gzipTarget.Read(bytes, 0, bytes.Length);

                    // If we did not read anything then we are done.
                    if (read == 0)
                        break;

                    // Write the chunk to the target.
                    uncompressed.Write(bytes, 0, read);
                }

                // Flush anything that was not written yet.
                uncompressed.Flush();
            }
        }
    }
}
