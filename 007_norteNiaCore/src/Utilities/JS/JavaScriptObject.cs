/*
 * Renders its key/value entries as a JavaScript object literal: keys are written raw as property
 * names, values go through JavaScriptBuilder.Append, and a comma goes before every entry except
 * the first.
 */
using System.Collections.Generic;

namespace norteNia.Core.Utilities.JS {
	public class JavaScriptObject: ValuesDictionary, IJavaScriptObject {
		public JavaScriptObject() : base() { }

		public JavaScriptObject( object values ) : base( values ) { }

		public string ToJS() {
			JavaScriptBuilder js = new JavaScriptBuilder();
			js.StartObject();
			bool first = true;
			foreach( KeyValuePair<string, object> pair in this ) {
				if( !first ) {
					js.Comma();
				} else {
					first = false;
				}
				js.AppendText( pair.Key );
				js.Colon();
				js.Append( pair.Value );
			}
			js.EndObject();
			return js.ToString();
		}
	}
}
