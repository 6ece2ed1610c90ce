/*
 * Turns signature bytes into an encrypted blob and back again. The bytes are compressed with
 * GZIP.Compress and then encrypted by a CryptoService whose password is the datum formatted down
 * to the second. GetBitmapFromData decrypts and decompresses them, so it needs the same datum to
 * the second.
 */
using System;
using System.IO;

namespace MeldaVex.GZip
{
    public static class ClassSignature
    {
        public static byte[] GetSignedSignature(byte[] signature, DateTime datum)
        {
            var f = new MemoryStream(signature);
            return GetSignedSignature(f, datum);
        }

        public static byte[] GetSignedSignature(MemoryStream stream, DateTime datum)
        {
            stream.Position = 0;
            // Empty input yields null instead of an encrypted empty archive.
            if (stream.Length == 0)
            {
                return null;
            }

            using (var zipStream = new MemoryStream())
            {
                GZIP.Compress(stream, zipStream);
                var p = new CryptoService(string.Format("{0:dd.MM.yyyy HH:mm:ss}", datum));
                return p.Encrypt(zipStream.ToArray());
            }
        }

        /// <summary>
        /// Null input returns an empty stream. Any failure, including a null result from Decrypt,
        /// is caught, and the stream is returned as it stands.
        /// </summary>
        public static MemoryStream GetBitmapFromData(byte[] unterschrift, DateTime datum)
        {
            var stream = new MemoryStream();
            try
            {
                var p = new CryptoService(string.Format("{0:dd.MM.yyyy HH:mm:ss}", datum));
                if (unterschrift == null)
                {
                    return stream;
                }
                var d = p.Decrypt(unterschrift);
                using (var st = new MemoryStream())
                {
                    st.Write(d, 0, d.Length);
                    st.Position = 0;
                    GZIP.Decompress(st, stream);

                    stream.Position = 0;
                }
            }
            catch (Exception)
            {
            }
            return stream;
        }
    }
}
