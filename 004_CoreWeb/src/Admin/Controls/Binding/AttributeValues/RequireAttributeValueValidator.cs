using Core.Web.Objects.Controls;
using norteNia.Validation.Validators;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
	{
	/// <summary>
	/// Validates wether attribute value is required.
	/// </summary>
	public class RequireAttributeValueValidator : RequiredValidator
		{
		/// <summary>
		/// Backing store for the AttributeValuesFilterList property.
		/// </summary>
		private readonly AttributeValuesFilterList attributeValuesFilterList;

    /// <summary>
    /// Creates an instance of this class.
    /// </summary>
    /// <param name="attributeValuesFilterList">The AttributeValuesFilterList to validate</param>
		public RequireAttributeValueValidator(AttributeValuesFilterList attributeValuesFilterList)
			{
			this.attributeValuesFilterList = attributeValuesFilterList;
			}

		/// <summary>
		/// Overrides the base IsValid method.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <param name="objectToValidate">The object to validate.</param>
		/// <returns>Returns whether the control is valid.</returns>
		protected override bool IsValid(object value, object objectToValidate)
			{
			// "Any value" only passes when the list allows it. Otherwise the normal required check
			// applies.
			if (this.attributeValuesFilterList.AnyAttributeValueEnabled && this.attributeValuesFilterList.AnyValueSelected)
				{
				return true;
				}

      // Otherwise the normal required check of the base class applies.
      return base.IsValid(value, objectToValidate);
      }
    }
	}
