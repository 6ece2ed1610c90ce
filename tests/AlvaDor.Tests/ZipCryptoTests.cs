/*
 * Checks the zip, gzip and password-based crypto round trips used by the sync. Each test gets its
 * own temporary folder, which the constructor sets as the Android data folder and Dispose deletes.
 * The shared collection makes these tests run one at a time with the other tests that set that
 * folder. The zip tests archive source files with ZipToFile and check that ExtractZipFile returns
 * false for a wrong password, a truncated archive or a missing file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using MeldaVex.GZip;
using Xunit;

namespace AlvaDor.Tests
{
    // The zip and crypto round trips that the sync relies on.
    [Collection("Android data folder")]
    public class ZipCryptoTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives every test instance its own folder.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-zip-" + Guid.NewGuid().ToString("N"))).FullName;

        public ZipCryptoTests()
        {
            Android.Content.Context.DataFolder = dir;
        }

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void ZipWithPasswordExtractsOnlyWithThatPassword()
        {
            var src = Directory.CreateDirectory(Path.Combine(dir, "src")).FullName;
            File.WriteAllText(Path.Combine(src, "0_PDA1_1.log"), "UPDATE OBJEKT SET NAME='Huber'");
            // The cast wraps, so the 5000 bytes repeat 0 to 255 (i = 256 gives 0 again), and the
            // file must come back byte for byte.
            File.WriteAllBytes(Path.Combine(src, "blob.bin"), Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            var zip = Path.Combine(dir, "out.zip");

            Assert.True(new DirectoryInfo(src).GetFiles().ZipToFile(zip, false, "geheim"));

            Assert.False(ZipService.ExtractZipFile(new FileInfo(zip), Path.Combine(dir, "wrong"), "falsch"));
            var good = Path.Combine(dir, "good");
            Assert.True(ZipService.ExtractZipFile(new FileInfo(zip), good, "geheim"));
            Assert.Equal("UPDATE OBJEKT SET NAME='Huber'", File.ReadAllText(Path.Combine(good, "0_PDA1_1.log")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(src, "blob.bin")), File.ReadAllBytes(Path.Combine(good, "blob.bin")));
        }

        [Fact]
        public void DamagedArchiveAndMissingFileFail()
        {
            var src = Path.Combine(dir, "a.txt");
            File.WriteAllText(src, string.Concat(Enumerable.Repeat("Feuerstätte ", 500)));
            var zip = Path.Combine(dir, "damaged.zip");
            Assert.True(new[] { new FileInfo(src) }.ZipToFile(zip, false));
            var bytes = File.ReadAllBytes(zip);
            // Keeping only the first half (integer division) cuts off the end of the archive,
            // where the zip central directory sits.
            File.WriteAllBytes(zip, bytes.Take(bytes.Length / 2).ToArray());
            Assert.False(ZipService.ExtractZipFile(new FileInfo(zip), Path.Combine(dir, "x")));
            Assert.False(ZipService.ExtractZipFile(new FileInfo(Path.Combine(dir, "none.zip")), dir));
        }

        [Fact]
        public void GzipRoundTripAndNullIsRefused()
        {
            var data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("Rauchfang ", 200)));
            var packed = GZIP.Compress(data);
            // "Rauchfang " repeated 200 times is 2000 ASCII bytes, so gzip must shrink it.
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, GZIP.Decompress(packed));
            Assert.Throws<ArgumentNullException>(() => GZIP.Compress((byte[])null));
        }

        [Fact]
        public void CryptoRoundTripAndWrongPassword()
        {
            var crypto = new CryptoService("pw1");
            var enc = crypto.Encrypt("ftpuser");
            Assert.NotEqual("ftpuser", enc);
            Assert.Equal("ftpuser", new CryptoService("pw1").Decrypt(enc));
            // A different password does not restore the plain text.
            Assert.NotEqual("ftpuser", new CryptoService("pw2").Decrypt(enc));
            Assert.Null(crypto.Decrypt((string)null));

            var bytes = Encoding.UTF8.GetBytes("Unterschrift");
            // The byte-array overloads must round trip as well as the string ones.
            Assert.Equal(bytes, crypto.Decrypt(crypto.Encrypt(bytes)));
        }
    }
}
