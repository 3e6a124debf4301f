/*
 * Writes an item to a JavaScriptBuilder by casting it to nullable bool.
 */
namespace norteNia.Core.Utilities.JS.Serializers {
	public class BoolSerializer: IJavaScriptSerializer {
		public void Append( JavaScriptBuilder js, object item ) {
			js.Append( (bool?)item );
		}
	}
}
