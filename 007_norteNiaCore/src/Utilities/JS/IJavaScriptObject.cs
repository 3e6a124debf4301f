namespace norteNia.Core.Utilities.JS {
	/// <summary>
	/// Object that writes itself as JavaScript.
	/// </summary>
	public interface IJavaScriptObject {
		string ToJS();
	}
}
