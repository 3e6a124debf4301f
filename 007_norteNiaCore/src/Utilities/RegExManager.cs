using System.Text;
using System.Text.RegularExpressions;
using norteNia.Core.Extension;

namespace norteNia.Core.Utilities {
	/// <summary>
	/// Provides several utility methods to easy construct/work with Regular expressions.
	/// </summary>
	public class RegExManager {
		#region Pattern generations
		/// <summary>
		/// Generates pattern to validate "unsigned double" number.
		/// </summary>
		/// <param name="precision">Total number of digits the number can contain.</param>
		/// <param name="fractionPrecision">Number of digits in fractal part of the number.</param>
		/// <returns>The pattern.</returns>
		public static string GenerateUDoublePattern( int precision, int fractionPrecision ) {
			// fractionPrecision may equal precision. In that case no integer digits are allowed.
			if( precision < fractionPrecision ) {
				throw new System.ArgumentException( "Fractal part precision must not exceed total precision." );
			}
			var patt = new StringBuilder( "^" );
			// Example: precision 5 and fractionPrecision 2 give ^\d{1,3}([\.]\d{1,2})?$. That
			// accepts "123.45" and "7", but not ".5" or "1234".
			if( precision - fractionPrecision >= 1 ) {
				// Doubled braces escape AppendFormat, so the quantifier braces reach the pattern.
				patt.AppendFormat( @"\d{{1,{0}}}", precision - fractionPrecision );
			}
			// With both values 0 the pattern is ^$ and matches only the empty string. With equal
			// values only "" or a dot plus digits match.
			if( fractionPrecision >= 1 ) {
				patt.AppendFormat( @"([\.]\d{{1,{0}}})?", fractionPrecision );
			}
			patt.Append( "$");
			return patt.ToString();
		}

		/// <summary>
		/// Generates pattern to validate "double" number.
		/// </summary>
		/// <param name="precision">Total number of digits the number can contain.</param>
		/// <param name="fractionPrecision">Number of digits in fractal part of the number.</param>
		/// <returns>The pattern.</returns>
		public static string GenerateDoublePattern( int precision, int fractionPrecision ) {
			if( precision < fractionPrecision ) {
				throw new System.ArgumentException( "Fractal part precision must not exceed total precision." );
			}
			// A leading minus is optional; a plus sign is never accepted.
			var patt = new StringBuilder( "^(-)?" );
			if( precision - fractionPrecision >= 1 ) {
				patt.AppendFormat( @"\d{{1,{0}}}", precision - fractionPrecision );
			}
			if( fractionPrecision >= 1 ) {
				patt.AppendFormat( @"([\.]\d{{1,{0}}})?", fractionPrecision );
			}
			patt.Append( "$" );
			return patt.ToString();
		}
		#endregion

		#region Convenience helpers
		/// <summary>
		/// Gets int32 value from the match result, or returns default value in case of failure.
		/// </summary>
		/// <param name="match">The match.</param>
		/// <param name="groupName">The group name.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>Integer value or default value.</returns>
		public static int GetIntValue(Match match, string groupName, int defaultValue) {
			// An unknown group name gives an unsuccessful group. The default is also returned when
			// the digits do not parse, for example on int overflow.
			Group gr = match.Groups[groupName];
			int result;
			if (gr.Success && int.TryParse(gr.Value, out result)) {
				return result;
			} else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Gets string value from the match result, or returns default value in case of failure.
		/// </summary>
		/// <param name="match">The match.</param>
		/// <param name="groupName">The group name.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>String value or default value.</returns>
		public static string GetStringValue( Match match, string groupName, string defaultValue) {
			Group gr = match.Groups[groupName];
			// A successful empty capture returns "" rather than the default.
			if( gr.Success ) {
				return gr.Value;
			} else {
				return defaultValue;
			}
		}
		#endregion
	}
}
