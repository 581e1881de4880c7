using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common
{
    /// <summary>
    /// Symmetric string encryption that returns Base64 text. EncryptString and DecryptString must
    /// build the key and IV identically, or earlier ciphertexts can no longer be decrypted.
    /// </summary>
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
                // Null or empty plaintext returns "" without encrypting, and DecryptString maps ""
                // back to "".
                if(!string.IsNullOrEmpty(plainMessage))
                {
                    TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
                    // set Initialization Vector, used as salt (8 bytes)
                    provider.IV = new byte[] { 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 };

                    // build key (size = 128 bit)
                    PasswordDeriveBytes keyDerivation = new PasswordDeriveBytes(password, new byte[0]);
                    // These arguments must stay identical to the ones in DecryptString: same
                    // password, empty salt, "RC2", "MD5", 128 bits and an 8-byte array.
                    provider.Key = keyDerivation.CryptDeriveKey("RC2", "MD5", 128, new byte[8]);

                    // stream used for encryption
                    MemoryStream encryptedStream = new MemoryStream(plainMessage.Length * 2);
                    // The capacity is only an initial size; the MemoryStream grows as needed.
                    CryptoStream cryptoStream = new CryptoStream(encryptedStream, provider.CreateEncryptor(), CryptoStreamMode.Write);

                    // process the data
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainMessage);
                    cryptoStream.Write(plainBytes, 0, plainBytes.Length);

                    // flush potential rest
                    cryptoStream.FlushFinalBlock();

                    // encrypted data is now inside MemoryStream buffer
                    byte[] encryptedBytes = new byte[encryptedStream.Length];
                    // FlushFinalBlock has already written the padded last block. Position is reset
                    // because writing left it at the end of the stream.
                    encryptedStream.Position = 0;
                    encryptedStream.Read(encryptedBytes, 0, (int)encryptedStream.Length);
                    // Closing the CryptoStream also closes the MemoryStream underneath, so the
                    // bytes must be read before this call.
                    cryptoStream.Close();

                    string encrypted = System.Convert.ToBase64String(encryptedBytes);

                    Logger.Debug("Zeichenfolge erfolgreich verschlüsselt.");

                    return encrypted;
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
                // Null or empty input yields "" without any decryption attempt.
                if (!string.IsNullOrEmpty(encryptedBase64))
                {
                    // Any failure, such as invalid Base64 or a padding error from a wrong
                    // password, is logged and returns "". Callers therefore cannot tell a failure
                    // from an empty plaintext.
                    try
                    {
                        TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
                        // set Initialization Vector, used as salt (8 bytes)
                        provider.IV = new byte[] { 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0 };

                        // build key (size = 128 bit)
                        PasswordDeriveBytes keyDerivation = new PasswordDeriveBytes(password, new byte[0]);
                        provider.Key = keyDerivation.CryptDeriveKey("RC2", "MD5", 128, new byte[8]);

                        // decode BASE64 encoded string into 8 bit binary data
                        byte[] encryptedBytes = System.Convert.FromBase64String(encryptedBase64);

                        // stream used for decryption
                        MemoryStream decryptedStream = new MemoryStream(encryptedBase64.Length);
                        CryptoStream cryptoStream = new CryptoStream(decryptedStream, provider.CreateDecryptor(), CryptoStreamMode.Write);
                        cryptoStream.Write(encryptedBytes, 0, encryptedBytes.Length);

                        // flush potential rest
                        cryptoStream.FlushFinalBlock();

                        // decrypted data is now inside MemoryStream buffer
                        byte[] decryptedBytes = new byte[decryptedStream.Length];
                        decryptedStream.Position = 0;
                        decryptedStream.Read(decryptedBytes, 0, (int)decryptedStream.Length);
                        cryptoStream.Close();

                        // UTF-8 matches the encoding EncryptString uses for the plaintext.
                        string decrypted = Encoding.UTF8.GetString(decryptedBytes);

                        Logger.Debug("Zeichenfolge erfolgreich entschlüsselt.");

                        return decrypted;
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
