using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace MeldaVex.GZip
{
    /// <summary>
    /// Rijndael in CFB mode with PKCS7 padding; key and IV come only from the password, so one
    /// password always gives the same ciphertext for the same input.
    /// </summary>
    public class CryptoService
    {
        private const string KO_KEY = "<KEY_SALT>";
        private readonly byte[] iv;
        private readonly byte[] key;

        public CryptoService(string password)
        {
            iv = new byte[16];
            key = new byte[32];
            // The IV is the first 16 of the 20 SHA-1 bytes of the password.
            HashIvPassword(password);
            HashKey(password);
        }

        private void HashIvPassword(string pw)
        {
            using (var sha = new SHA1CryptoServiceProvider())
            {
                // This is one implementation of the abstract class SHA1.
                var bytes = Encoding.ASCII.GetBytes(pw);
                var r = sha.ComputeHash(bytes);
                Array.Copy(r, iv, 16);
            }
        }

        private void HashKey(string pw)
        {
            using (var sha = new SHA1CryptoServiceProvider())
            {
                // This is one implementation of the abstract class SHA1.
                var bytes = Encoding.ASCII.GetBytes(pw + KO_KEY);
                var r = sha.ComputeHash(bytes);
                // Key bytes 0 to 19 are SHA-1(pw + salt), bytes 20 to 31 are bytes 1 to 12 of
                // SHA-1(salt + pw): 20 + 12 = 32. Changing this order makes stored data
                // unreadable.
                Array.Copy(r, key, 20);

                bytes = Encoding.ASCII.GetBytes(KO_KEY + pw);
                r = sha.ComputeHash(bytes);
                Array.Copy(r, 1, key, 20, 12);
            }
        }

        public string Encrypt(string plainText)
        {
            try
            {
                // Create an RijndaelManaged object
                // with the specified key and IV.
                using (SymmetricAlgorithm algorithm = new RijndaelManaged())
                {
                    // Set the properties for the  symmetric encryptor.

                    algorithm.Key = key;
                    algorithm.IV = iv;
                    // Mode and padding must match the Decrypt methods exactly.
                    algorithm.Mode = CipherMode.CFB;
                    algorithm.Padding = PaddingMode.PKCS7;

                    // Create an encryptor to perform the stream transform.
                    using (var encryptor = algorithm.CreateEncryptor())
                    using (var ms = new MemoryStream())
                    {
                        // Disposing the writer and CryptoStream flushes the final padded block, so
                        // ToArray must come after these usings close.
                        using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        using (var sw = new StreamWriter(cs))
                        {
                            // StreamWriter defaults to UTF-8 without a BOM; the string Decrypt
                            // reads it back the same way.
                            sw.Write(plainText);
                        }

                        var encrypted = ms.ToArray();

                        // Return the encrypted bytes from the memory stream.
                        return Convert.ToBase64String(encrypted);
                    }
                }
            }
            catch(Exception)
            {
                // Any failure gives null rather than an exception.
                return null;
            }
        }

        public byte[] Encrypt(byte[] plainText)
        {
            try
            {
                // Create an RijndaelManaged object
                // with the specified key and IV.
                using (SymmetricAlgorithm algorithm = new RijndaelManaged())
                {
                    // Set the properties for the  symmetric encryptor.

                    algorithm.Key = key;
                    algorithm.IV = iv;
                    algorithm.Mode = CipherMode.CFB;
                    algorithm.Padding = PaddingMode.PKCS7;

                    // Create an encryptor to perform the stream transform.
                    using (var encryptor = algorithm.CreateEncryptor())
                    using (var ms = new MemoryStream())
                    {
                        using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            cs.Write(plainText, 0, plainText.Length);
                            // Flush does not write the final padded block; only disposing the
                            // CryptoStream does.
                            cs.Flush();
                        }
                        
                        var encrypted = ms.ToArray();

                        // Return the encrypted bytes from the memory stream.
                        return encrypted;
                    }
                }
            }
            catch(Exception)
            {
                return null;
            }
        }

        public string Decrypt(string encrypted)
        {
            // Null or empty input returns null, so an empty stored field decrypts to null, not "".
            if (string.IsNullOrEmpty(encrypted))
            {
                return null;
            }

            try
            {
                // Create an RijndaelManaged object
                // with the specified key and IV.
                using (SymmetricAlgorithm algorithm = new RijndaelManaged())
                {
                    // Set the properties for the  symmetric encryptor.

                    algorithm.Key = key;
                    algorithm.IV = iv;
                    algorithm.Mode = CipherMode.CFB;
                    algorithm.Padding = PaddingMode.PKCS7;

                    // Invalid Base64 throws here and is caught below, returning null.
                    var x = Convert.FromBase64String(encrypted);
                    // Create a decrytor to perform the stream transform.
                    using (var decryptorTransform = algorithm.CreateDecryptor())

                    // Create the streams used for decryption.
                    using (var msDecrypt = new MemoryStream(x))
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptorTransform, CryptoStreamMode.Read))
                    using (var srDecrypt = new StreamReader(csDecrypt))
                    {
                        // Read the decrypted bytes from the decrypting stream and place them in a string.
                        var plaintext = srDecrypt.ReadToEnd();
                        
                        return plaintext;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public byte[] Decrypt(byte[] encrypted)
        {
            try
            {
                // Create an RijndaelManaged object
                // with the specified key and IV.
                using (SymmetricAlgorithm algorithm = new RijndaelManaged())
                {
                    // Set the properties for the  symmetric encryptor.

                    algorithm.Key = key;
                    algorithm.IV = iv;
                    algorithm.Mode = CipherMode.CFB;
                    algorithm.Padding = PaddingMode.PKCS7;

                    // With PKCS7 the plaintext is never longer than the ciphertext, so this buffer
                    // is large enough.
                    var dec = new byte[encrypted.Length];

                    // Create a decrytor to perform the stream transform.
                    using (var decryptorTransform = algorithm.CreateDecryptor())

                    // Create the streams used for decryption.
                    using (var msDecrypt = new MemoryStream(encrypted))
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptorTransform, CryptoStreamMode.Read))
                    {
                        // The result is cut to the byte count this one Read returned.
                        var i = csDecrypt.Read(dec, 0, dec.Length);
                        var d = new byte[i];
                        Array.Copy(dec, d, i);

                        return d;
                    }
                }
            }
            catch (Exception)
            {
                // A null array throws above and also ends up as null here.
                return null;
            }
        }
    }
}
