/*
 * Holds shared constants and turns a password into a Base64 SHA-1 hash, using the built-in KO_PW
 * when none is given.
 */
using System.Security.Cryptography;
using System.Text;

namespace MeldaVex.GZip
{
    public static class UnitLogin
    {
        internal const string KO_PW = "<DEFAULT_PASSWORD>";
        public const int KO_SFTP_PORT = 10422;
        public const int KO_FTPKEY = 721548;
        public const string KO_KEHRTERMINE_PASSWORT = @"<APPOINTMENTS_PASSWORD>";

        /// <summary>
        /// Hashes the UTF-16 little-endian bytes of pw. The 20-byte digest encodes to a
        /// 28-character Base64 string.
        /// </summary>
        public static string HashPassword(string pw)
        {
            var hash = new SHA1CryptoServiceProvider();
            var enc = new UnicodeEncoding();
            var result = hash.ComputeHash(enc.GetBytes(pw));
            return System.Convert.ToBase64String(result);
        }

        public static string GetPw(string pw)
        {
            if (string.IsNullOrEmpty(pw))
            {
                return HashPassword(KO_PW);
            }
            return HashPassword(pw);
        }
    }
}
