/*
 * An empty class with no members beyond a parameterless constructor.
 */
namespace norteNia.Core.Utilities {
	public class LanguageUtility {
		public LanguageUtility() {}
	}
}
