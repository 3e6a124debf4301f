using System.Security.Cryptography;
using System.Text;

namespace norteNia.Core.Utilities {
	/// <summary>
	/// Random codes of letters and digits (e.g. gift voucher codes).
	/// </summary>
	public static class WordGenerator {
		private const string Characters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

		public static string Generate(int length) {
			byte[] bytes = new byte[length];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create()) {
				random.GetBytes(bytes);
			}
			StringBuilder result = new StringBuilder(length);
			foreach (byte b in bytes) {
				result.Append(Characters[b % Characters.Length]);
			}
			return result.ToString();
		}
	}
}
