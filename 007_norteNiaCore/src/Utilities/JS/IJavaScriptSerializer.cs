namespace norteNia.Core.Utilities.JS {
	/// <summary>
	/// Appends values of one type to a JavaScriptBuilder.
	/// </summary>
	public interface IJavaScriptSerializer {
		void Append(JavaScriptBuilder js, object item);
	}
}
