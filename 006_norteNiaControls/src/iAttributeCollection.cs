using System.Web.UI;

namespace norteNia.Controls
{
	/// <summary>
	/// Represents a control that exposes a collection of attributes.
	/// </summary>
	public interface IAttributeCollection
	{
		/// <summary>
		/// Gets the collection, that contains all attributes.
		/// </summary>
		AttributeCollection Attributes { get; }

        /// <summary>
        /// Gets a value indicating whether is submit on enter key is needs to be added.
        /// </summary>
        /// <value><c>true</c> if [is submit on enter key]; otherwise, <c>false</c>.</value>
        bool IsSubmitOnEnterKey { get; }
    }
}
