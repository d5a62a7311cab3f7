using System;
using System.Text;

namespace MELROLIX.Core.security.s2ml
{

	/// <summary>
	/// The HexString class allows for the conversion of byte arrays to strings
    /// and strings to byte arrays.
	/// </summary>
    public class hexstring
    {
        /// <summary>
        /// The hexDigits array contains representations of all possible hex characters.
        /// </summary>
        private static readonly char[] hexDigits = 
            {
                '0','1','2','3','4','5','6','7','8','9',
                'A','B','C','D','E','F'
            };
        
        /// <summary>
        /// The default constructor of this class does nothing.
        /// </summary>
        public hexstring()
            {
            }
        
        /// <summary>
        /// This method takes a string containing hexadecimal and converts it to a raw
        /// byte array.
        /// </summary>
        ///
        /// <param name="hexString">The hex string to convert</param>
        /// 
        /// <returns>A raw byte array containing the data from the hex string.</returns>
        ///
        /// <exception cref="System.FormatException">
        /// Thrown when a non-hex digit is found in the hexString
        /// </exception>
        public static byte[] HexToBuffer(string hexString)
        {
            // Null or empty input returns null, not an empty array.
            if (hexString == null || hexString.Length == 0)
                return null;
                
            int length = hexString.Length;
            // Two digits make one byte, rounded up: 5 digits give 3 bytes.
            byte[] buffer = new byte[(length + 1) / 2];
            bool HighNibble = true;
            byte hexByte = 0;
            int nextInt = 0;

            // If the last nibble is missing, don't use it.
            if (length % 2 == 1)
                HighNibble = false;
            // With an odd length, the first digit forms a whole byte on its own, as if led by a
            // zero: "ABC" gives 0x0A, 0xBC.
            for (int i = 0; i < length; i++)
            {
                char c = hexString[i];
                int nextByte;
                
                // Upper and lower case both parse. Anything else, including spaces or a "0x"
                // prefix, throws FormatException.
                if ((c >= '0') && (c <= '9'))
                    nextByte = c - '0';
                else if ((c >= 'A') && (c <= 'F'))
                    nextByte = c - 'A' + 10;
                else if ((c >= 'a') && (c <= 'f'))
                    nextByte = c - 'a' + 10;
                else throw new FormatException("Invalid hex digit '" + c + "'.");
                
                if (HighNibble)
                    hexByte = (byte)(nextByte << 4);
                else
                {
                    // The low four bits are still zero from the high-nibble step, so adding here
                    // cannot carry.
                    hexByte += (byte)nextByte;
                    buffer[nextInt++] = hexByte;
                }
                        
                HighNibble = !HighNibble;
            }
            return buffer;
        }

        /// <summary>
        /// This method generates a hex string containing a series of hex
        /// characters matching the raw byte data stored in the byte array
        /// parameter.
        /// </summary>
        /// 
        /// <param name="bytes">A byte array containing raw byte data.</param>
        /// 
        /// <returns>A string containing hex characters representing the raw byte data.</returns>
        public static string BufferToHex(byte[] byteArray)
        {
            // Null or empty input returns null, not an empty string.
            if (byteArray == null || byteArray.Length == 0)
                return null;
                
            StringBuilder sb = new StringBuilder(byteArray.Length*2);
                        
            for (int i = 0; i < byteArray.Length; i++)
            {
                int b = byteArray[i];
                // b >> 4 gives the high digit and b % 16 the low one, so 0x3C becomes "3C". The
                // output is always uppercase.
                sb.Append(hexDigits[b >> 4]);
                sb.Append(hexDigits[b % 16]);
            }

            return sb.ToString();
        }//end BufferToHex

            /// &lt;summary&gt;
		/// The CharToString method converts the individual character array
		/// into a single string.  
		/// &lt;/summary&gt;
		/// &lt;param name="charArray" type="char[]"&gt;
		/// &lt;para&gt;
		/// Array containing character data.
		/// &lt;/para&gt;
		/// &lt;/param&gt;
		/// &lt;returns&gt;
		/// Returns a string of all characters in the array.
		/// &lt;/returns&gt;
        public static string CharToString(char[] charArray)
        {
            // A null array throws here; an empty array gives an empty string.
            StringBuilder sb = new StringBuilder();
            for (int i=0;i < charArray.Length ; i++)
            {
                sb.Append(charArray[i].ToString());
            }//end for
            return sb.ToString();
        }//end CharToString
    }//end ConvertHex class
}//end namespace
