using System;
using System.Text.RegularExpressions;

namespace MELROLIX.Core
{
	public class conversion
	{
		/// <summary>
		/// Only true gives "Y"; every other value gives "N".
		/// </summary>
		public static string ConvertBoolValue(bool b_value)
		{
			if (b_value==true)
				return "Y";
			else
				return "N";
		}


		/// &lt;summary&gt;
		/// Converts the string into a string array of the information
		/// passed in by the entering string.
		/// &lt;/summary&gt;
		/// &lt;param name="sPassingString" type="string"&gt;
		/// &lt;para&gt;
		/// The string to split.
		/// &lt;/para&gt;
		/// &lt;/param&gt;
		/// &lt;param name="splitter" type="char"&gt;
		/// &lt;para&gt;
		/// The character splitting the string.
		/// &lt;/para&gt;
		/// &lt;/param&gt;
		public static string[] SplitStrings(string sPassingString, char splitter)
		{
			// A null string throws here. An empty string gives one empty element, and two
			// splitters side by side leave an empty entry between them: "a,,b" split on ',' gives
			// three entries.
			string[] split_string = sPassingString.Split(splitter);
			return split_string;
		}//end SplitStrings



		/// &lt;summary&gt;
		/// Converts the string into a string array of the information
		/// passed in by the entering string.
		/// &lt;/summary&gt;
		/// &lt;param name="sValue" type="string"&gt;
		/// &lt;para&gt;
		/// The string to split.
		/// &lt;/para&gt;
		/// &lt;/param&gt;
		public static string[] splitStrings(string sValue)
		{
			// This splits only on '.', so "a.b.c" gives three parts and text with no dot gives
			// one.
			string[] split_string = sValue.Split('.');
			return split_string;
		}//end SplitStrings


		/// &lt;summary&gt;
		/// Date will be converted into the correct XML format.
		/// &lt;/summary&gt;
		/// &lt;param name="dateToFormat" type="DateTime"&gt;
		/// &lt;para&gt;
		/// The date to convert into the correct XML format.
		/// &lt;/para&gt;
		/// &lt;/param&gt;
		public static string FormatDate(System.DateTime dateToFormat)
		{
			//Sample date based on ISO 8601
			//	2001-12-17T09:30:47-05:00
			string strFormat = @"yyyy-MM-ddTHH:mm:sszzz";
			// The zzz offset comes from the machine's time zone, so on a host five hours behind
			// UTC the text ends in -05:00.
			return dateToFormat.ToString(strFormat);
		}//end FormatDate



		/// &lt;summary&gt;
		/// Email address will be validated against RegularExpressions
		/// format.  If valid address, will be returned true; otherwise
		/// will returned false.
		/// &lt;/summary&gt;
		/// &lt;param name="emailAddress" type="string"&gt;
		/// &lt;para&gt;
		/// Email address to validate.
		/// &lt;/para&gt;
		/// &lt;/param&gt;
		public static bool ValidateEmailAddress(string emailAddress)
		{
			//Validating an address ([string here @ string here .COM..NET])
			//validate an email address - this validates an email address
			//by the email address text format.
			const string emailRegEx = @"^[\w.+-]+@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*\.[a-zA-Z]{2,}$";

			try
			{
				Regex re = new Regex(emailRegEx);
				// IsMatch throws on a null address, and the catch below passes that exception on
				// to the caller.
				if (re.IsMatch(emailAddress))
				{
					//looks good
					return true;
				}
				else
				{
					//email address looks bad
					return false;
				}
			}
			catch (Exception)
			{
				// A bare throw keeps the original stack trace, so callers see the exception as if
				// there were no try block.
				throw;
			}

		}//end ValidAddress

		
		
		/// <summary>
		/// The StringCompare method determines if two strings are equal
		/// </summary>
		/// <param name="_string1">string --a comparison string</param>
		/// <param name="_string2">string --a comparison string</param>
		/// <returns>bool</returns>
		public bool StringCompare(string _string1, string _string2)
		{
			const int equal = 0;
			int temp_value = 0;

			// This comparison ignores case, so "ABC" and "abc" count as equal, and two nulls count
			// as equal too.
			temp_value = String.Compare(_string1, _string2, true);
			if (temp_value == equal)
				temp_value = 1;
			else
				temp_value = 0;
			return temp_value == 1;
		}//end CompareStrings

		

		/// <summary>
		/// The iStringLength method determines the string length on a 
		/// comparison string.
		/// </summary>
		/// <param name="_string">string --a comparison string</param>
		/// <returns>int</returns>
		public int iStringLength(string _string)
		{
			// A null string throws here. The count is in UTF-16 code units, so one character
			// outside the basic plane counts as 2.
			int string_length = _string.Length;
			return string_length;
		}//end iStringLength

		
		
		/// <summary>
		/// The sStringLength method determines the string length on a 
		/// comparison string.
		/// </summary>
		/// <param name="_string">string --a comparison string.</param>
		/// <returns>string</returns>
		public string sStringLength(string _string)
		{
			// This is the same count as iStringLength, returned as decimal text, for example "12".
			string string_length = _string.Length.ToString();
			return string_length;
		}//end iStringLength
	}//end class def
}//end namespace
