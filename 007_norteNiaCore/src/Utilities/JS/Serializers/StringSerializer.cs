/*
 * Passes an item to the builder as a string; non-strings become null.
 */
namespace norteNia.Core.Utilities.JS.Serializers {
	public class StringSerializer: IJavaScriptSerializer {
		public void Append( JavaScriptBuilder js, object item ) {
			js.Append( item as string );
		}
	}
}
