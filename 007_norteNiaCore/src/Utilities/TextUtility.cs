using System.Text;

namespace norteNia.Core.Utilities {
	public static class TextUtility {
		/// <summary>
		/// UTF-8 bytes of the text.
		/// </summary>
		public static byte[] ToByteArray(string text) {
			return Encoding.UTF8.GetBytes(text);
		}
	}
}
