using System;
using System.Collections.Generic;

namespace norteNia.Core.Utilities.JS {
	/// <summary>
	/// JavaScript array literal of the items, each one passed through the filter when given.
	/// </summary>
	public class JavaScriptArray<T> : IJavaScriptObject {
		private readonly IEnumerable<T> items;
		private readonly Func<T, object> filter;

		public JavaScriptArray(IEnumerable<T> items) : this(items, null) { }

		public JavaScriptArray(IEnumerable<T> items, Func<T, object> filter) {
			this.items = items;
			this.filter = filter;
		}

		public string ToJS() {
			JavaScriptBuilder js = new JavaScriptBuilder();
			js.StartArray();
			bool first = true;
			foreach (T item in items) {
				if (!first) {
					js.Comma();
				} else {
					first = false;
				}
				js.Append(filter != null ? filter(item) : item);
			}
			js.EndArray();
			return js.ToString();
		}
	}
}
