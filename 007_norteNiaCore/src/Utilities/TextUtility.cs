using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace norteNia.Core.Utilities {
	/// <summary>
	/// Text helpers for display, also callable as string extensions: methods that give HTML encode
	/// their input unless named otherwise; null is treated as an empty string.
	/// </summary>
	public static class TextUtility {
		/// <summary>
		/// Longest word FormatText leaves unbroken, and length CutText keeps, when none is given.
		/// </summary>
		public const int DefaultMaxWordLength = 30;

		private const string Ellipsis = "...";

		private const string HtmlLineBreak = "<br />";

		private static readonly Regex tagPattern = new Regex("<[^>]*>");

		private static readonly Regex lineBreakTagPattern = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);

		private static readonly Regex newLinePattern = new Regex("\r\n|\n|\r");

		/// <summary>
		/// UTF-8 bytes of the text.
		/// </summary>
		public static byte[] ToByteArray(this string text) {
			return Encoding.UTF8.GetBytes(text);
		}

		public static string FormatText(this string text) {
			return FormatText(text, DefaultMaxWordLength);
		}

		/// <summary>
		/// HTML-encoded text whose words longer than maxWordLength are split by spaces, so the text
		/// can wrap.
		/// </summary>
		public static string FormatText(this string text, int maxWordLength) {
			return HttpUtility.HtmlEncode(BreakLongWords(text ?? string.Empty, maxWordLength));
		}

		/// <summary>
		/// FormatText, with line breaks kept as &lt;br /&gt;.
		/// </summary>
		public static string FormatTextWithNewline(this string text, int maxWordLength) {
			return newLinePattern.Replace(FormatText(text, maxWordLength), HtmlLineBreak);
		}

		/// <summary>
		/// Text longer than maxLength is cut to maxLength characters followed by "...".
		/// </summary>
		public static string ShrinkText(this string text, int maxLength) {
			return ShrinkText(text, maxLength, Ellipsis);
		}

		/// <summary>
		/// Text longer than maxLength is cut to maxLength characters followed by the given end.
		/// </summary>
		public static string ShrinkText(this string text, int maxLength, string end) {
			text = text ?? string.Empty;
			return text.Length > maxLength ? text.Substring(0, maxLength) + end : text;
		}

		public static string CutText(this string text) {
			return CutText(text, DefaultMaxWordLength);
		}

		/// <summary>
		/// HTML-encoded first maxLength characters of the text.
		/// </summary>
		public static string CutText(this string text, int maxLength) {
			return HttpUtility.HtmlEncode(CutTextNoEncode(text, maxLength));
		}

		/// <summary>
		/// First maxLength characters of the text, not encoded.
		/// </summary>
		public static string CutTextNoEncode(this string text, int maxLength) {
			text = text ?? string.Empty;
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}

		/// <summary>
		/// HTML text (as TextAreaToHtml makes it) cut to maxLength characters of its plain text.
		/// </summary>
		public static string CutTextAreaHtml(this string html, int maxLength) {
			return TextAreaToHtml(CutTextNoEncode(HtmlToTextArea(html), maxLength));
		}

		/// <summary>
		/// The text without HTML tags, not encoded.
		/// </summary>
		public static string StripTags(this string html) {
			return tagPattern.Replace(html ?? string.Empty, string.Empty);
		}

		public static string CutTags(this string html) {
			return StripTags(html);
		}

		/// <summary>
		/// The text without HTML tags, its words longer than maxWordLength split; not encoded.
		/// </summary>
		public static string CutTags(this string html, int maxWordLength) {
			return BreakLongWords(StripTags(html), maxWordLength);
		}

		/// <summary>
		/// Text typed in a text area as HTML: encoded, with line breaks as &lt;br /&gt;.
		/// </summary>
		public static string TextAreaToHtml(this string text) {
			return newLinePattern.Replace(HttpUtility.HtmlEncode(text ?? string.Empty), HtmlLineBreak);
		}

		/// <summary>
		/// Reverse of TextAreaToHtml: &lt;br&gt; tags become line breaks and entities are decoded.
		/// </summary>
		public static string HtmlToTextArea(this string html) {
			return HttpUtility.HtmlDecode(lineBreakTagPattern.Replace(html ?? string.Empty, Environment.NewLine));
		}

		public static string NewLineToSpace(this string text) {
			return newLinePattern.Replace(text ?? string.Empty, " ");
		}

		public static string SpaceToNbsp(this string text) {
			return (text ?? string.Empty).Replace(" ", "&nbsp;");
		}

		/// <summary>
		/// Escapes the text for a JavaScript string literal in single or double quotes.
		/// </summary>
		public static string JSEscape(this string text) {
			return (text ?? string.Empty)
				.Replace(@"\", @"\\")
				.Replace("'", @"\'")
				.Replace("\"", "\\\"")
				.Replace("\r", @"\r")
				.Replace("\n", @"\n")
				.Replace("</", @"<\/");
		}

		/// <summary>
		/// "FirstName" gives "First Name".
		/// </summary>
		public static string InsertSpaceBeforeCapitalLetters(this string text) {
			return Regex.Replace(text ?? string.Empty, "(?<=[a-z0-9])([A-Z])", " $1");
		}

		/// <summary>
		/// First letter upper case, the rest lower case: "an" gives "An".
		/// </summary>
		public static string Capitalize(this string text) {
			return string.IsNullOrEmpty(text) ? string.Empty : char.ToUpper(text[0]) + text.Substring(1).ToLower();
		}

		/// <summary>
		/// First letter upper case, the rest unchanged.
		/// </summary>
		public static string CapitalizeFirstLetter(this string text) {
			return string.IsNullOrEmpty(text) ? string.Empty : char.ToUpper(text[0]) + text.Substring(1);
		}

		private static string BreakLongWords(string text, int maxWordLength) {
			if (maxWordLength <= 0) {
				return text;
			}
			return Regex.Replace(text, @"\S{" + (maxWordLength + 1) + ",}", match => {
				StringBuilder result = new StringBuilder();
				for (int i = 0; i < match.Value.Length; i += maxWordLength) {
					if (i > 0) {
						result.Append(' ');
					}
					result.Append(match.Value.Substring(i, Math.Min(maxWordLength, match.Value.Length - i)));
				}
				return result.ToString();
			});
		}
	}
}
