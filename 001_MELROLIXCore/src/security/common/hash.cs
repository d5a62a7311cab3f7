using System;
using System.Security.Cryptography;
using System.Text;

namespace MELROLIX.Core.security.common
{
	/// <summary>
	/// Summary description for hash.
	/// </summary>
	public class hash
	{
		

		public static string GenerateHash(string value)
		{
			string rslt = "";
			string hex = "";
			// Salts by prefixing a fixed word and doubling the input, so the result differs from a
			// plain MD5 of the value.
			value = "hashvalue" + value + value;

			byte[] s = Encoding.ASCII.GetBytes(value);
			byte[] h = MD5.Create().ComputeHash(s);

			foreach(byte b in h)
			{
				hex = b.ToString("X").ToLower();
				// "X" drops leading zeros, so a zero is padded back to keep two hex digits per
				// byte.
				rslt += ((hex.Length == 1) ? "0" : "") + hex;
			}

			return rslt;
		}
		public static string createMD5Hash(string input)
		{
		    // Use input string to calculate MD5 hash
		    MD5 md5 = MD5.Create();
		    // ASCII encoding turns every non-ASCII character into '?', so different inputs can
		    // hash alike.
		    byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		    byte[] hashBytes = md5.ComputeHash(inputBytes);

		    // Convert the byte array to hexadecimal string
		    StringBuilder sb = new StringBuilder();
		    for (int i = 0; i < hashBytes.Length; i++)
		    {
		        sb.Append(hashBytes[i].ToString("x2"));
		    }
		    return sb.ToString();
		}
	
		public static string returnTimestamp()
		{
			DateTime dt = DateTime.Now;
			dt = dt.ToUniversalTime();
			// 621355968000000000 is the tick count of 1970-01-01; dividing by the ticks per second
			// gives Unix seconds.
			return ((dt.Ticks-621355968000000000)/TimeSpan.TicksPerSecond).ToString();
		}
	}
}
