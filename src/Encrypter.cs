using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common
{
    public class Encrypter
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(Encrypter));


        /// <summary>
        /// Sets the main default password used for encyrption e.g. for DB, emails...
        /// </summary>
        public static string StandardCryptPass { get { return "CHANGE_ME_STANDARD_CRYPT_PASS"; } }
       

        /// <summary>
        /// Encrypts a string with the given password using the Tripple-DES
        /// encrytion algorithm.
        /// </summary>
        public static string EncryptString(string plainMessage, string password)
        {
            using (LogManager.GetTracer(Logger))
            {
                if(!string.IsNullOrEmpty(plainMessage))
                {
                    TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
                    // set Initialization Vector, used as salt (8 bytes)
                    tdsp.IV = new byte[] { 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 };

                    TripleDESCryptoServiceProvider provider1 =  tdsp;
                    // shortcut reference for the same variable, gets TripleDES object

                    // build key (size = 128 bit)
                    PasswordDeriveBytes pddb = new PasswordDeriveBytes(password, new byte[0]);
                    provider1.Key = pddb.CryptDeriveKey("RC2", "MD5", 128, new byte[8]);

                    // stream used for encryption
                    MemoryStream mStrm = new MemoryStream(plainMessage.Length * 2);
                    CryptoStream stream1 = new CryptoStream(mStrm, provider1.CreateEncryptor(), CryptoStreamMode.Write);

                    // process the data
                    byte[] buffer1 = Encoding.UTF8.GetBytes(plainMessage);
                    stream1.Write(buffer1, 0, buffer1.Length);

                    // flush potential rest
                    stream1.FlushFinalBlock();

                    // encrypted data is now inside MemoryStream buffer
                    byte[] buffer2 = new byte[mStrm.Length];
                    mStrm.Position = 0;
                    mStrm.Read(buffer2, 0, (int)mStrm.Length);
                    stream1.Close();

                    string prod = System.Convert.ToBase64String(buffer2);

                    Logger.Debug("Zeichenfolge erfolgreich verschlüsselt.");

                    return prod;
                }
                return "";
            }
        }

        /// <summary>
        /// Decrypts a string previously encrpyted with the EncryptString
        /// method.
        /// </summary>
        public static string DecryptString(string encryptedBase64, string password)
        {
            using (LogManager.GetTracer(Logger))
            {
                if (!string.IsNullOrEmpty(encryptedBase64))
                {
                    try
                    {
                        TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
                        // set Initialization Vector, used as salt (8 bytes)
                        tdsp.IV = new byte[] { 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 };

                        TripleDESCryptoServiceProvider provider1 =  tdsp;
                        // shortcut reference for the same variable, gets TripleDES object

                        // build key (size = 128 bit)
                        PasswordDeriveBytes pddb = new PasswordDeriveBytes(password, new byte[0]);
                        provider1.Key = pddb.CryptDeriveKey("RC2", "MD5", 128, new byte[8]);

                        // decode BASE64 encoded string into 8 bit binary data
                        byte[] buffer1 = System.Convert.FromBase64String(encryptedBase64);

                        // stream used for decryption
                        MemoryStream stream2 = new MemoryStream(encryptedBase64.Length);
                        CryptoStream stream1 = new CryptoStream(stream2, provider1.CreateDecryptor(), CryptoStreamMode.Write);
                        stream1.Write(buffer1, 0, buffer1.Length);

                        // flush potential rest
                        stream1.FlushFinalBlock();

                        // decrypted data is now inside MemoryStream buffer
                        byte[] buffer2 = new byte[stream2.Length];
                        stream2.Position = 0;
                        stream2.Read(buffer2, 0, (int)stream2.Length);
                        stream1.Close();

                        string prod = Encoding.UTF8.GetString(buffer2);

                        Logger.Debug("Zeichenfolge erfolgreich entschlüsselt.");

                        return prod;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Fehler bei der Entschlüsselung: " + ex.Message);
                    }
                }
                return "";
            }
        }

    }
}
