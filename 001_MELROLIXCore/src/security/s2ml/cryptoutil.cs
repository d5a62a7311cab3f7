using System;
using System.IO;
using System.Security.Cryptography;

namespace MELROLIX.Core.security.s2ml
{
	/// <summary>
	/// AES runs in ECB mode with padding turned off. Alignment to the block size is done by
	/// cryptixpadding before the transform and undone after it.
	/// </summary>
	internal class cryptoutil
	{
        /// <summary>
        /// The output takes the form SID=&lt;hex&gt;, ready to use as a query parameter.
        /// </summary>
        private static string URL_ASSERTION_TAG = "SID";
		
		public cryptoutil()
		{
		}

        /// <summary>
        /// The static EncryptForURL method allows a client application to send a
        /// secured S2ML name assertion to the IdP.  The name assertion is
        /// returned in its encrypted raw byte array form.  It is converted to the
        /// encrypted hexadecimal format required by the IdP.
        /// </summary>
        /// 
        /// <param name="key"></param>
        /// <param name="assertion"></param>
        /// 
        /// <returns>An encrypted, hex-encoded S2ML name assertion</returns>
        public static string EncryptForURL(string secretKey,
                                           assertion nameAssertion)
        {
            // Convert the hexidecimal string into a byte array.
            byte[] key = hexstring.HexToBuffer(secretKey);


            // HexToBuffer returns null for null or empty text, and the overload below then throws
            // ArgumentException.
            return EncryptForURL(key, nameAssertion);
        }

        /// <summary>
        /// The encryptForURL method allows a client application to send a
        /// secured S2ML name assertion to the IdP.  The name assertion is
        /// returned in its encrypted raw byte array form.  It is converted to
        /// hex format and properly prepended with the S2ML parameter tag.
        /// </summary>
        /// 
        /// <param name="key"></param>
        /// <param name="assertion"></param>
        /// 
        /// <returns>An encrypted, hex-encoded S2ML name assertion</returns>
        public static string EncryptForURL(byte[] secretKey,
                                           assertion nameAssertion)
        {
            if (secretKey == null)
                throw new System.ArgumentException("The key cannot be null.");
            if (nameAssertion == null)
                throw new System.ArgumentException("The S2ML assertion cannot be null.");

            // Now encrypt it.
            RijndaelManaged aesProvider = new RijndaelManaged();
            // The key must be 16, 24 or 32 bytes (32, 48 or 64 hex digits), otherwise this setter
            // throws.
            aesProvider.Key = secretKey;
            // Padding is None because cryptixpadding.Pad has already made the length a whole
            // number of blocks.
            aesProvider.Padding = PaddingMode.None;
            aesProvider.Mode = CipherMode.ECB;
            byte[] encryptedBytes = EncryptAssertion(aesProvider, nameAssertion);

            // Convert it to hex.
            string encryptedHex = hexstring.BufferToHex(encryptedBytes);
            // The hex is uppercase with two digits per byte, so a 40-byte assertion padded to 48
            // bytes gives 96 hex characters after "SID=".
            return URL_ASSERTION_TAG + "=" + encryptedHex;
        }

        /// <summary>
        /// The decryptFromURL method allows a client to decrypt an encrypted S2ML name
        /// assertion.  The name assertion must be converted from hex into its raw
        /// byte array form.  Then it is decrypted and returned.
        /// </summary>
        /// 
        /// <param name="secretKey"></param>
        /// <param name="encrypted"></param>
        /// 
        /// <returns>The decrypted name assertion</returns> 
        public static string DecryptFromURL(string secretKey, string encrypted)
        {
            // Convert the hexidecimal string into a byte array.
            byte[] key = hexstring.HexToBuffer(secretKey);

            return DecryptFromURL(key, encrypted);
        }

        /// <summary>
        /// The decryptFromURL method allows a client to decrypt an encrypted S2ML name
        /// assertion.  The name assertion must be converted from hex into its raw
        /// byte array form.  Then it is decrypted and returned.
        /// </summary>
        /// 
        /// <param name="key"></param>
        /// <param name="encrypted"></param>
        /// 
        /// <returns>The decrypted name assertion</returns>
        public static string DecryptFromURL(byte[] secretKey,
                                            string encrypted)
        {
            // Decrypt it.
            RijndaelManaged aesProvider = new RijndaelManaged();
            aesProvider.Key = secretKey;
            aesProvider.Padding = PaddingMode.None;
            aesProvider.Mode = CipherMode.ECB;
            byte[] decryptedBytes = DecryptAssertion(aesProvider, encrypted);

            // Both directions use ASCII, so a non-ASCII character in an assertion value is already
            // '?' before encryption and stays '?' here.
            System.Text.Encoding asciiEncoder = new System.Text.ASCIIEncoding();
            return asciiEncoder.GetString(decryptedBytes);
        }


              /// <summary>
        /// The generateNewKey method creates a new, random key for use with
        /// AES encryption.  The keySize parameter indicates how large a key to generate.
        /// It must be 128, 192, or 256.
        /// </summary>
        /// 
        /// <param name="keySize"></param>
        /// 
        /// <returns></returns>
        public static byte[] GenerateNewKey(int keySize)
        {
            RijndaelManaged aesProvider = new RijndaelManaged();

            // Only 128, 192 and 256 bits pass this check.
            if (!aesProvider.ValidKeySize(keySize))
                throw new System.ArgumentException("Unsupported key size.  Must be 128, 192 or 256.");

            aesProvider.KeySize = keySize;
            // The key is filled with random bytes: 256 bits gives a 32-byte array.
            aesProvider.GenerateKey();
            return aesProvider.Key;
        }


        /// <summary>
        /// The encryptAssertion method performs byte padding on the S2ML
        /// name assertion and then encrypts it.  The padding algorithm is the one
        /// described in RFC2142.
        /// </summary>
        /// 
        /// <param name="crypto"></param>
        /// <param name="assertion"></param>
        /// 
        /// <returns>The padded, encrypted assertion</returns>
        protected static byte[] EncryptAssertion(SymmetricAlgorithm crypto,
                                                 assertion nameAssertion)
        {
            byte[] encryptedAssertion = null;
            // ToS2ML throws ArgumentException when a required field is missing, and nothing here
            // catches it.
            byte[] paddedBytes =
                   cryptixpadding.Pad(crypto,
                      System.Text.Encoding.ASCII.GetBytes(
                         nameAssertion.ToS2ML()));
            MemoryStream outputData = new MemoryStream();
            ICryptoTransform transform = crypto.CreateEncryptor();
            CryptoStream transformer = 
                   new CryptoStream(outputData, transform, CryptoStreamMode.Write);
            transformer.Write(paddedBytes, 0, paddedBytes.Length);
            // With padding None, the ciphertext is exactly as long as the padded input.
            transformer.FlushFinalBlock();
            encryptedAssertion = outputData.ToArray();
            transformer.Close();
            outputData.Close();
            return encryptedAssertion;
        }
        
        /// <summary>
        /// The decryptAssertion method decrypts and strips the padding from the
        /// encrypted S2ML name assertion.  The name assertion is not converted to
        /// a string.
        /// </summary>
        /// 
        /// <param name="crypto"></param>
        /// <param name="encryptedAssertion"></param>
        /// 
        /// <returns>The decrypted name assertion</returns>
        protected static byte[] DecryptAssertion(SymmetricAlgorithm crypto,
                                                string encryptedAssertion)
        {
            // Convert the encrypted string to bytes.
            byte[] hexBytes = hexstring.HexToBuffer(encryptedAssertion);
            // With padding None, the decrypted length equals the ciphertext length, so this buffer
            // matches it.
            byte[] returnVal = new byte[hexBytes.Length];
 
            // Create the incoming stream, crypto object, and transformer
            MemoryStream encryptedData = new MemoryStream(hexBytes);
            ICryptoTransform transform = crypto.CreateDecryptor();
            CryptoStream transformer =
                         new CryptoStream(encryptedData, transform, CryptoStreamMode.Read);

            // Decrypt the data
            transformer.Read(returnVal, 0, returnVal.Length);
            //Close streams
            encryptedData.Close();
            transformer.Close();
            // Return the unpadded decrypted data.
            return cryptixpadding.UnPad(crypto, returnVal);
        }
	}//end cryptoutil class
}//and namespace
