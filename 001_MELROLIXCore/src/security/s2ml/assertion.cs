using System;
using System.Security;
using System.Text;
using System.Security.Cryptography;

namespace MELROLIX.Core.security.s2ml
{
	/// <summary>
	/// This class represents an S2ML name assertion.  A name assertion consists
	/// of three pieces of information: the client ID, the issuer and a time
	/// stamp.
	/// </summary>
	public class assertion
	{
		/// <summary>
		/// These names become the element names in ToS2ML, so changing one changes the XML the
		/// receiver has to parse.
		/// </summary>
		private const string NAME_ASSERTION_TAG = "NameAssertion";
		private const string ID_TAG = "ID";
		private const string ISSUER_TAG = "Issuer";
		private const string DATE_TAG = "Date";
		private const string AUTH_DATA_TAG = "AuthData";
		private const string AUTH_TYPE_TAG = "AuthType";
		private const string IDENTITY_TOKEN_TAG = "IdentityToken";
		private const string EXIT_URL_TAG = "ExitURL";
		private const string END_REASON_NEED_TAG = "IsEndReasonNeeded";

		private string _clientID = null;
		private string _issuer = null;
		private System.DateTime _timestamp;
		private string _identityToken = null;
		private string _exitURL = null;
		/// <summary>
		/// This value is written at 646 without escaping, so it must not contain '&lt;' or '&amp;'.
		/// </summary>
		private string _authType = "Login";
		//Don't issue an reason code for session ending
		private bool _endReasonNeeded = false;

        /// <summary>
        /// The get accessor returns the S2ML client ID in its raw string format.
        /// The set accessor expects a client ID in its raw string format.
        /// </summary>
        public string ClientID
        {
            get{return _clientID;}
            set 
            {
                // Null is rejected, but an empty ID passes both here and in ToS2ML, unlike the
                // issuer and the identity token.
                if(value == null) throw new System.ArgumentException("Client ID cannot be null.");
                
                _clientID = value;
            }
        }

        /// <summary>
        /// The get accessor returns the issuer in its raw string format.
        /// The set accessor expects a string containing the issuer information.
        /// </summary>
        public string Issuer
        {
            get{return _issuer;}
            set 
            {
                if(value == null) throw new System.ArgumentException("Issuer cannot be null.");
                
                _issuer = value;
            }
        }


        /// <summary>
        /// The get accessor returns the date timestamp in its raw string format.
        /// The set accessor expects a timestamp.
        /// </summary>
        public System.DateTime TimeStamp
        {
            get{return _timestamp;}
            set 
            {
                try
                {
                    _timestamp = System.Convert.ToDateTime(value);
                }
                catch (Exception)
                {
                    throw new System.ArgumentException("Invalid value for timestamp date.");
                }
            }
        }

        /// <summary>
        /// Get the identity token that will be returned via the S2ML name assertion.
        /// </summary>
        public string IdentityToken
        {
            get{return _identityToken;}
            set 
            {
                if(value == null) throw new System.ArgumentException("Identity token cannot be null.");
                _identityToken = value;
            }
        }

        /// <summary>
        /// The get accessor returns the URL that will be displayed when the user
        /// logs out of all applications.
        /// The set accessor sets the URL that will be displayed when the user
        /// logs out of all applications.
        /// </summary>
        public string ExitURL
        {
            get{return _exitURL;}
            set 
            {
                // If the URL is never set, ToS2ML writes empty ExitURL and IsEndReasonNeeded
                // elements.
                if(value == null) throw new System.ArgumentException("Exit URL cannot be null.");
                
                _exitURL = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the end reason must be specified when an
        /// application signs the user off.
        /// </summary>
        public bool IsEndReasonNeeded
        {
            get{return _endReasonNeeded;}
            set{_endReasonNeeded = value;}
        }
		
		public assertion()
		{
			// The time stamp is taken when the object is built, not when it is serialized, so a
			// reused object keeps its original time.
			_timestamp = System.DateTime.Now;
		}


		/// <summary>
		/// Serializes the assertion object as an S2ML name assertion.  In order to retrieve
		/// this name assertion, use the ToS2ML() method.
		/// </summary>
		/// <returns>
		/// Returns the XML-based name assertion block for this assertion object.
		/// </returns>
		public string ToS2ML()
		{
			// The checks run in order and the first one that fails is reported. Only the issuer
			// and the token are also rejected when empty.
			if (_clientID == null)
				throw new System.ArgumentException("The client ID has not been set.");
			if (_issuer == null)
				throw new System.ArgumentException("The issuer information has not been set.");
			if (_issuer.Length == 0)
				throw new System.ArgumentException("The issuer information is invalid.");
			if (_identityToken == null)
				throw new System.ArgumentException("The identity token has not been set.");
			if (_identityToken.Length == 0)
				throw new System.ArgumentException("The identity token is invalid.");

            // The 400 is only the starting capacity; the builder grows as needed.
            StringBuilder returnVal = new StringBuilder(400);
			returnVal.Append("<").Append(NAME_ASSERTION_TAG).Append(">");
			returnVal.Append("<").Append(ID_TAG).Append(">");
			// Escape turns <, >, &, " and ' into entities, so a value such as a&b cannot break the
			// element structure.
			returnVal.Append(SecurityElement.Escape(_clientID));
			returnVal.Append("</").Append(ID_TAG).Append(">");
			returnVal.Append("<").Append(ISSUER_TAG).Append(">");
			returnVal.Append(SecurityElement.Escape(_issuer));
			returnVal.Append("</").Append(ISSUER_TAG).Append(">");

            returnVal.Append("<").Append(DATE_TAG).Append(">");		//Normal Return Date
			// FormatDate gives the form 2001-12-17T09:30:47-05:00.
			returnVal.Append(conversion.FormatDate(_timestamp));
			returnVal.Append("</").Append(DATE_TAG).Append(">");

            returnVal.Append("<").Append(AUTH_DATA_TAG).Append(">");
			returnVal.Append("<").Append(AUTH_TYPE_TAG).Append(">");
			returnVal.Append(_authType);
			returnVal.Append("</").Append(AUTH_TYPE_TAG).Append(">");
			returnVal.Append("<").Append(IDENTITY_TOKEN_TAG).Append(">");
			returnVal.Append(SecurityElement.Escape(_identityToken));
			returnVal.Append("</").Append(IDENTITY_TOKEN_TAG).Append(">");
			returnVal.Append("</").Append(AUTH_DATA_TAG).Append(">");
			returnVal.Append("<").Append(EXIT_URL_TAG).Append(">");
			if (_exitURL != null)
				returnVal.Append(SecurityElement.Escape(_exitURL));
			returnVal.Append("</").Append(EXIT_URL_TAG).Append(">");
			returnVal.Append("<").Append(END_REASON_NEED_TAG).Append(">");
			// yes or no is written only when an exit URL exists; otherwise the element is left
			// empty.
			if (_exitURL != null)
			{
				if (_endReasonNeeded)
					returnVal.Append("yes");
				else
					returnVal.Append("no");
			}//end if
			returnVal.Append("</").Append(END_REASON_NEED_TAG).Append(">");
			returnVal.Append("</").Append(NAME_ASSERTION_TAG).Append(">");

			// The result is one line of XML with no declaration, ordered ID, Issuer, Date,
			// AuthData(AuthType, IdentityToken), ExitURL, IsEndReasonNeeded.
			return returnVal.ToString();
		}//end ToS2ML
	}//end class


	/// <summary>
    ///This sealed class extends the SymmetricAlgorithm object to add support for padding.
    ///Implementation of RFC2142
	///
	/// &lt;p&gt;
	/// The {@link #ensureValidMessageSize} method of the base class
	/// {@link net.sf.cryptix.crypto.cipher.CSBlockCipher CSBlockCipher} requires incoming messages to
	/// comply with the block size.  This extension provide messages to be padded for then used with
	/// {@link net.sf.cryptix.crypto.cipher.CSBlockCipher#encryptBlock(byte[],int)
	/// CSBlockCipher.encryptBlock(byte[],int)} and {@link
	/// net.sf.cryptix.crypto.cipher.CSBlockCipher#decryptBlock(byte[] ,int)
	/// CSBlockCipher.decryptBlock(byte[],int)}.
	/// &lt;/p&gt;
	/// </summary>
    internal sealed class cryptixpadding
    {
        /// <summary>
        /// This default constructor does nothing.
        /// </summary>
        public cryptixpadding()
        {
        }

        /// <summary>
        /// The Pad method performs padding for the supplied message data for this block cipher.
        /// </summary>
        /// 
        /// <param name="message">rray containing the message to pad.</param>
        /// 
        /// <returns>An array containing the padded message.</returns>
        public static byte[] Pad(SymmetricAlgorithm crypto, byte[] message)
        {
            // With a block size of 0, the same array comes back unpadded.
            if (crypto.BlockSize == 0)
                return message;

            int length = 0;
            // Despite its name, this is the block size in bytes: 128 bits gives 16.
            int bitLength = crypto.BlockSize/8;
            
            // The padded length is the next multiple strictly above the message length, so at
            // least one pad byte is always added. With 16-byte blocks, 5 bytes become 16, 16
            // become 32 and 20 become 32.
            if (message.Length >= bitLength)
                length = message.Length + bitLength - (message.Length % bitLength);
            else
                length = bitLength;
        
            byte[] returnVal = new byte[length];
            message.CopyTo(returnVal, 0);
            int k = message.Length;
            int b = returnVal.Length - message.Length;
            // One 0x80 marker is followed by zeros. b counts the marker as well, so the zero loop
            // starts at 1.
            returnVal[k++] = (byte)0x80;

            for (int i = 1; i < b; i++)
                returnVal[k++] = 0x00;
            
            return returnVal;
        }

        /// <summary>
        /// The UnPad method removes padding from the specified message.
        /// </summary>
        /// 
        /// <param name="crypto">The encryption algorithm</param>
        /// <param name="message"></param>
        /// 
        /// <returns></returns>
        public static byte[] UnPad(SymmetricAlgorithm crypto, byte[] message)
        {
            if (crypto.BlockSize == 0)
                return message;
            
            // EngineUnPad returns the index of the last non-zero byte, which is Pad's 0x80 marker.
            // That index equals the original length, so 5 bytes padded to 16 give back 5.
            int offset = EngineUnPad(message, 0, message.Length);
            byte[] returnVal = new byte[offset];
            Array.Copy(message, 0, returnVal, 0, returnVal.Length);

            return returnVal;
        }

        /// <summary>
        /// The EngineUnPad method obtains the offset from the last valid message
        /// byte in the specified byte array.
        /// </summary>
        /// 
        /// <param name="inBytes">The message containing the padding to remove.</param>
        /// <param name="offset">The index to begin removing padding.</param>
        /// <param name="length">The length of padding to remove.</param>
        /// 
        /// <returns>An index identifying the location of the message.</returns>
        public static int EngineUnPad(byte[] inBytes, int offset, int length)
        {
            int pos = offset + length - 1;
            
            // The scan stops at index 0. An array of all zeros, or an empty array, gives 0.
            while(pos > 0 && inBytes[pos] == 0)
                pos--;
            
            //Don't allow -1 to be returned
            if(pos >= 0)
                return pos;
            else
                return 0;			
        }
    }//end class
}//end namespace
