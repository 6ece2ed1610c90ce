/*
 * Keeps one AccountParams in plain text in memory and stores it as XML, with Username, Password
 * and Role encrypted by a CryptoService keyed from the constructor's password. Loading
 * deserializes the file into Account, fills a missing Clientname, then decrypts those three fields
 * in place. Saving copies Account into a fresh object from CreateGetAccount and encrypts the
 * copy's fields, so the copy, not Account, carries the ciphertext.
 */
using System.IO;
using LorleVel;
using System.Xml.Serialization;

namespace MeldaVex.GZip
{
    public class AccountBase
    {
        public AccountParams Account { get; }

        public AccountBase(string configFile, string password)
        {
            // crypto and fName must be set before CreateGetAccount and LoadFromXml run, because
            // loading needs crypto to decrypt.
            fName = configFile;
            crypto = new CryptoService(password);
            Account = CreateGetAccount();
            LoadFromXml(configFile);
        }

        /// <summary>
        /// crypto and fName stay unset here, so this instance has no key or file for loading or
        /// saving.
        /// </summary>
        public AccountBase(AccountParams accountParams)
        {
            Account = accountParams;
        }

        protected virtual AccountParams CreateGetAccount()
        {
            return new AccountParams();
        }

        protected void Encrypt(AccountParams enc)
        {
            enc.Username = crypto.Encrypt(Account.Username);
            enc.Password = crypto.Encrypt(Account.Password);
            enc.Role = crypto.Encrypt(Account.Role);
        }

        private void Decrypt(AccountParams enc)
        {
            Account.Username = crypto.Decrypt(enc.Username);
            Account.Password = crypto.Decrypt(enc.Password);
            Account.Role = crypto.Decrypt(enc.Role);
        }

        private readonly CryptoService crypto;
        private readonly string fName;

        private void LoadFromXml(string filename)
        {
            if (File.Exists(filename))
            {
                using (var s = new StreamReader(filename))
                {
                    // The runtime type of Account is used, so a subclass returned by
                    // CreateGetAccount also gets its extra fields read.
                    var xmlSer = new XmlSerializer(Account.GetType());
                    var o = xmlSer.Deserialize(s);

                    Account.Clone((AccountParams)o);
                    if (string.IsNullOrEmpty(Account.Clientname))
                    {
                        // For example, client7.xml gives the Clientname client7. Clientname is not
                        // encrypted.
                        Account.Clientname = Path.GetFileNameWithoutExtension(filename);
                    }
                    Decrypt(Account);
                }
            }
        }

        public void SaveToXml(AccountParams accPara, string fileName)
        {
            //copy values to internal class
            Account.Clone(accPara);
            // Encrypt reads from Account and writes into enc, so the plain values in Account are
            // kept.
            var enc = CreateGetAccount();
            enc.Clone(Account);

            Encrypt(enc);

            var xmlSer = new XmlSerializer(enc.GetType());
            using (var w = new StreamWriter(fileName))
            {
                xmlSer.Serialize(w, enc);
            }
        }

        public void SaveToXml()
        {
            var enc = CreateGetAccount();
            enc.Clone(Account);
            Encrypt(enc);
            
            var xmlSer = new XmlSerializer(enc.GetType());
            using (var w = new StreamWriter(fName))
            {
                xmlSer.Serialize(w, enc);
            }
        }
    }
}
