namespace Core.Web.Objects.Payment
{
	using System.Text;
	using System.Web;

	using DefaultProtXAssistant.DefaultProtXAssistant;

	using norteNia.Core.Config.Constants;
	using norteNia.Integration.Payments;

	#region ProtX EncodeDecode Class

	public static class ProtXPaymentAssistant
	{
		/// <summary>
		/// Filled once, when the type is first used. Later configuration changes do not reach this
		/// array.
		/// </summary>
		private static readonly string[] protXResponseParameterNames = new string[]
		{
			Config<PaymentConfig>.Current.ProtXResponseStatusParamName,
			Config<PaymentConfig>.Current.ProtXResponseStatusDetailParamName,
			Config<PaymentConfig>.Current.ProtXResponseVendorTxCodeParamName,
			Config<PaymentConfig>.Current.ProtXResponseVPSTxIdParamName,
			Config<PaymentConfig>.Current.ProtXResponseTxAuthNoParamName,
			Config<PaymentConfig>.Current.ProtXResponseAmountParamName,
			Config<PaymentConfig>.Current.ProtXResponseAVSCV2ParamName,
			Config<PaymentConfig>.Current.ProtXResponseAddressResultParamName,
			Config<PaymentConfig>.Current.ProtXResponsePostCodeResultParamName,
			Config<PaymentConfig>.Current.ProtXResponseCV2ResultParamName,
			Config<PaymentConfig>.Current.ProtXResponseGiftAidParamName,
			Config<PaymentConfig>.Current.ProtXResponse3DSecureStatusParamName,
			Config<PaymentConfig>.Current.ProtXResponseCAVVParamName,
		};

		public static string[] ProtXResponseParameterNames
		{
			// Returns the shared array itself, so any change to it affects every later response
			// decode.
			get { return protXResponseParameterNames; }
		}

		/// <summary>
		/// The code is the current time in the configured format, followed by a non-negative random
		/// int. The result is filtered to the vendor-code character set.
		/// </summary>
		public static string GetVendorTxCode()
		{
			var _VendorTxCodeBuilder = new StringBuilder();

			// The code is made up of the date, followed by a random number
			_VendorTxCodeBuilder.Append(
				System.DateTime.Now.ToString(Config<PaymentConfig>.Current.ProtXDateTimeFormatString));

			// Now add a random number
			var random = new System.Random();
			var randomNumber = random.Next();
			_VendorTxCodeBuilder.Append(randomNumber);

			// Now remove any bad characters
			return RemoveUnwantedCharacters(_VendorTxCodeBuilder, StringType.VendorTxCode);
		}
		
		/// <summary>
		/// Keeps the characters in the type's valid set. Other text types also keep any character
		/// at code 191 or above. The result is trimmed.
		/// </summary>
		public static string RemoveUnwantedCharacters(string inputString, StringType stringType)
		{
			var outputBuilder = new StringBuilder();

			// Allow high-order ANSI characters only for some of the string values
			bool allowHighOrder = AllowHighOrderCharactersByStringType(stringType);

			// Get the valid characters for this string value type
			string validCharacters = GetValidCharactersByStringType(stringType);

			// Otherwise return the set of valid characters
			for (int index = 0; index < inputString.Length; index++)
			{
				char character = inputString[index];
				// Normal character?
				if (validCharacters.IndexOf(character) != -1)
				{
					outputBuilder.Append(character);
				}
				else if (allowHighOrder)
				{
					// If high-order characters are allowed then allow them
					// This only works correctly for utf-8 encoded pages!
					if (character >= 191)
					{
						outputBuilder.Append(character);
					}
				}
			}

			return outputBuilder.ToString().Trim();
		}

		/// <summary>
		/// The same filter, done in place: the passed builder itself is modified as well as
		/// returned as a string.
		/// </summary>
		public static string RemoveUnwantedCharacters(StringBuilder inputStringBuilder, StringType stringType)
		{
			// Allow high-order ANSI characters only for some of the string values
			bool allowHighOrder = AllowHighOrderCharactersByStringType(stringType);

			// Get the valid characters for this string value type
			string validCharacters = GetValidCharactersByStringType(stringType);

			// Otherwise return the set of valid characters
			int index = 0;
			int length = inputStringBuilder.Length;
			while (index < length)
			{
				char character = inputStringBuilder[index];
				// Normal character?
				if (validCharacters.IndexOf(character) != -1)
				{
					index++;
					continue;
				}
				
				if (allowHighOrder)
				{
					// If high-order characters are allowed then allow them
					// This only works correctly for utf-8 encoded pages!
					if (character >= 191)
					{
						index++;
						continue;
					}
				}
			
				// Removing a character shifts the rest left, so the index stays put and only the
				// length shrinks.
				inputStringBuilder.Remove(index, 1);
				length--;
			}

			return inputStringBuilder.ToString().Trim();
		}

		#region Private Functions

		private static string GetValidCharactersByStringType(StringType stringType) 
		{
			switch (stringType) 
			{
				case StringType.Number:
					return Config<PaymentConfig>.Current.ProtXNumberValidCharacters;
				
				case StringType.VendorTxCode:
					return Config<PaymentConfig>.Current.ProtXVendorTxCodeValidCharacters;
				
				case StringType.BasketText:
					return Config<PaymentConfig>.Current.ProtXBasketTextValidCharacters;
				
				default:
					return Config<PaymentConfig>.Current.ProtXOtherTextValidCharacters;
			}
		}

		/// <summary>
		/// Number, VendorTxCode and BasketText are limited strictly to their valid sets. Every
		/// other type allows high-order characters.
		/// </summary>
		private static bool AllowHighOrderCharactersByStringType(StringType stringType) 
		{
			switch (stringType) 
			{
				case StringType.Number:	
				case StringType.VendorTxCode:
				case StringType.BasketText:
					return false;
					
				default:
					return true;
			}
		}
		#endregion

		#region ProtX EncodeDecode Functions
		/// <summary>
		/// BASE64 Encodes a block of text
		/// </summary> 
		public static string Base64Encode(string input)
		{
			return DefaultProtXPaymentAssistant.Base64Encode(input);
		}

		/// <summary>
		/// Decodes a base64 encoded string
		/// </summary> 
		public static string Base64Decode(string input)
		{
			return DefaultProtXPaymentAssistant.Base64Decode(input);
		}

		/// <summary>
		/// Encodes a string for safe passing in a URL
		/// </summary>
		public static string UrlEncode(string input)
		{
			return System.Web.HttpUtility.UrlEncode(input);
		}

		/// <summary>
		/// Decodes a URL escaped string
		/// </summary>
		public static string UrlDecode(string input)
		{
			return System.Web.HttpUtility.UrlDecode(input);
		}

		/// <summary>
		/// Simple XOR encryption and decryption
		/// Note that XOR'ing twice reverses the encryption so encrypt and decrypt are actually the same function
		/// </summary>
		/// <param name="inputText">String to be XOR'd</param>
		/// <param name="key">Encryption key</param>
		/// <returns>Encrypted or Decrypted string</returns>
		public static string EncodeDecodeWithSimpleXor(string inputText, string key)
		{
			// A null or empty input or key gives an empty string instead of an exception.
			if (string.IsNullOrEmpty(inputText) || string.IsNullOrEmpty(key))
			{
				return string.Empty;
			}

			var outputBuilder = new StringBuilder(inputText.Length);

			int inputLength = inputText.Length;
			int keyLength = key.Length;

			// Loop through the characters of the input string. Simple XOR the character with each character of the XOR key
			int x = 0;
			int y = 0;
			while (x < inputLength)
			{
				char character = inputText[x];
				char keyCharacter = key[y];
				// With a 3-character key and a 7-character input, key positions 0,1,2,0,1,2,0 are
				// used. Applying the same key again restores the input, since a ^ k ^ k = a.
				char outputCharacter = (char)(character ^ keyCharacter);
				outputBuilder.Append(outputCharacter);

				x++;
				y++;

				// If we reach the last character of the XOR key start again from the begining
				if (y == keyLength)
				{
					y = 0;
				}
			}

			return outputBuilder.ToString();
		}

		#endregion

		/// <summary>
		/// Returns null when "name=" appears nowhere in the reply. Extracting the value is left to
		/// GetToken.
		/// </summary>
		public static string GetParameterValue(string vspReply, string parameterName)
		{
			int index = vspReply.IndexOf(parameterName + "=");
			if (index == -1)
			{
				return null;
			}

			//Need to extract the value of the token until the end of line break
			return DefaultProtXPaymentAssistant.GetToken(vspReply, parameterName);
		}
	}

	#endregion
}
