namespace norteNia.Core.Utilities {
	/// <summary>
	/// Image operations on files.
	/// </summary>
	public interface IImageUtility {
		/// <summary>
		/// Writes to destinationFile a copy of sourceFile that fits in maxWidth x maxHeight.
		/// </summary>
		void ResizeImage(string sourceFile, string destinationFile, int maxWidth, int maxHeight);
	}
}
