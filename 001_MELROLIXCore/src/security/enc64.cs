using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using MELROLIX.Core;

namespace MELROLIX.Core.security
{
    /// <summary>
    /// Encrypt and Decrypt use DES with the shared IV below, so text only decrypts with the same
    /// key string and the same IV.
    /// </summary>
    public class enc64
    {
        /// <summary>
        /// Every call uses this IV, so changing it makes all earlier output impossible to decrypt.
        /// </summary>
        private static byte[] IV = new byte[8] {0x12, 0x34, 0x56, 0x78, 0x90, 
            0xab, 0xcd, 0xef};
        public static string Decrypt(string stringToDecrypt, string sEncryptionKey)
        {
            byte[] inputByteArray= new byte[stringToDecrypt.Length + 1];

            try
            {
                // PadLeft(8) adds spaces on the left until the key is at least 8 characters, so
                // "abc" becomes five spaces then "abc". DES needs exactly 8 key bytes, so a longer
                // key or multi-byte characters end in the catch.
                byte[] key = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.PadLeft(8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // The input must be Base64. Any other text throws FormatException, which ends in
                // the catch.
                inputByteArray = Convert.FromBase64String(stringToDecrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0 , inputByteArray.Length);
                // FlushFinalBlock removes the padding, and this is where a wrong key usually
                // throws.
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray());
            }//end try
            catch(Exception e)
            {
                // A wrong key, damaged input or a key DES cannot take gives no text.
                main.sError = e.Message.ToString();
                return null;
            }//end catch
        }//end Decrypt

        public static string decryptQueryString(string strQueryString)
        {
            // This uses the same fixed key string as encryptQueryString, so the two must change
            // together.
            return Decrypt(strQueryString, "CHANGEME");
        }//end decryptQueryString
        
        public static string Encrypt(string stringToEncrypt, string SEncryptionKey)
        {
            try
            {
                byte[] key = System.Text.Encoding.UTF8.GetBytes(SEncryptionKey.PadLeft(8));
                DESCryptoServiceProvider des =  new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt);
				MemoryStream ms = new MemoryStream();
				CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
				cs.Write(inputByteArray, 0 , inputByteArray.Length);
				cs.FlushFinalBlock();
				// Base64 output can contain '+', '/' and '='. Finalize_decryptionString restores a
				// '+' that a URL has turned into a space.
				return Convert.ToBase64String(ms.ToArray());
			}//end try
			catch(Exception e)
            {
                main.sError = e.Message.ToString();
                // On failure this returns null and sets main.sError instead of throwing.
                return null;
            }//end catch
        }//end Encrypt

        public static string encryptQueryString(string strQueryString)
        {
            return Encrypt(strQueryString, "CHANGEME");
        }//end encryptQueryString
        
        public static string Finalize_decryptionString(string strQueryString)
        {
            // URL decoding turns '+' into a space, and this puts it back so the text is valid
            // Base64 again before it reaches Decrypt.
            return strQueryString.Replace(" ", "+");
        }//end 

        /// <summary>
        /// The Rfc2898Encrypt object encrypts a string using the Rfc2898 pseudo random fuction.  Passwords are
        /// best not left as ASCII encoded.  This is a better alternative.  This method uses an encryption key
        /// and is symetric requiring the key to be shared among authorized individuals.
        /// </summary>
        /// <param name="stringToEncrypt">The string to encrypt</param>
        /// <param name="encryptionKey">The secret key</param>
        /// <returns>Returns a base64 encoded string.</returns>
        public static string Rfc2898Encrypt(string stringToEncrypt, string encryptionKey)
        {
            // These bytes serve as both the key-derivation salt and the AES IV, so Rfc2898Encrypt
            // and Rfc2898Decrypt must keep identical arrays. Sixteen bytes meets the 8-byte
            // minimum for a salt and equals the AES block size needed for the IV.
            byte[] salt = new byte[16]
                {
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                    0x00, 0x00
                };

            try
            {
                // This constructor uses the library's default iteration count and hash. Changing
                // either one, or the salt, produces a different key.
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(encryptionKey, salt);
                Aes deriveData = Aes.Create();
                // Sixteen derived bytes make this AES-128.
                deriveData.Key = key.GetBytes(16);
                deriveData.IV = salt;
                MemoryStream memStream = new MemoryStream();
                CryptoStream cryptoStream =  new CryptoStream(memStream, deriveData.CreateEncryptor(), CryptoStreamMode.Write);
                byte[] clearBytes = new UTF8Encoding(false).GetBytes(stringToEncrypt);
                cryptoStream.Write(clearBytes, 0, clearBytes.Length);
                cryptoStream.FlushFinalBlock();
                cryptoStream.Close();
                byte[] encryptedBytes = memStream.ToArray();
                key.Reset();
                // This returns the same bytes as encryptedBytes. ToArray still works after the
                // stream is closed.
                return Convert.ToBase64String(memStream.ToArray());
            }//end try
            catch(Exception e)
            {
                // On failure this returns the exception message in place of ciphertext, and the
                // string type does not show which one the caller got.
                return e.Message.ToString();
            }//end catch
        }//end Rfc2898Encrypt

        /// <summary>
        /// The Rfc2898Decrypt object decrypts a string using the Rfc2898 pseudo random fuction.  Passwords are
        /// best not left as ASCII encoded.  This is a better alternative.  This method uses an encryption key
        /// and is symetric requiring the key to be shared among authorized individuals.
        /// </summary>
        /// <param name="stringToDecrypt">The string to decrypt</param>
        /// <param name="encryptionKey">The secret key</param>
        /// <returns>Returns plan text</returns>
        public static string Rfc2898Decrypt(string stringToDecrypt, string encryptionKey)
        {
            byte[] salt = new byte[16]
                {
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                    0x00, 0x00
                };

            try
            {
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(encryptionKey, salt);
                Aes deriveData = Aes.Create();
                deriveData.Key = key.GetBytes(16);
                deriveData.IV = salt;
                MemoryStream memStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memStream, deriveData.CreateDecryptor(), CryptoStreamMode.Write);
                byte[] cipherInBytes = new byte[stringToDecrypt.Length + 1];;;
                cipherInBytes = Convert.FromBase64String(stringToDecrypt);
                cryptoStream.Write(cipherInBytes, 0, cipherInBytes.Length);
                cryptoStream.Flush();
                // Closing runs the final block and strips the padding. A wrong key or bad data
                // throws here and ends in the catch.
                cryptoStream.Close();
                key.Reset();

                string buffer = new UTF8Encoding(false).GetString(memStream.ToArray());

                return buffer;
            }//end try
            catch(Exception e)
            {
                // On failure the exception message is returned as if it were the plain text.
                return e.Message.ToString();
            }//end catch
        }//end Rfc2898Decrypt
    }//end class
}//end namespace
