namespace norteNia.Controls.Inputs
{
	using norteNia.Controls.Inputs.Common;
	using norteNia.Core.Currency;
	using norteNia.Core.Format;
	using norteNia.Core.Security;
	using norteNia.Core.Utilities;
	using norteNia.DAL.BusinessObjects;

	using IoC = norteNia.Core.IoC.IoC;

	/// <summary>
	/// Read-only label that shows a property value, optionally formatted as money, and takes part
	/// in validation and permissions.
	/// </summary>
	public class Label : System.Web.UI.WebControls.Label, IPermissionControl, IValidatorInput, IAttributeCollection
	{
		private readonly IControlTemplate template = new ControlTemplate();

		/// <summary>
		/// Gets the template.
		/// </summary>
		/// <value>The template.</value>
		public virtual IControlTemplate Template
		{
			get { return template; }
		}

		/// <summary>
		/// Gets or sets the property value.
		/// </summary>
		/// <value>The property value.</value>
		public virtual object PropertyValue
		{
			get
			{
				// The getter returns the formatted text, not the value that was set, so Validate
				// checks the displayed string.
				return Text;
			}

			set
			{
				// For a business object, the value of Template.PropertyName is shown. If that
				// property is missing or null, the object itself is formatted.
				object val = GetInnerObjectPropertyValue(value);
				Text = FormatPropertyValue(val);
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			//// Let's empty
		}

		/// <summary>
		/// Validates this instance.
		/// </summary>
		public virtual void Validate()
		{
			Template.Validate(this, PropertyValue);
		}

		private PermissionTypes controlPermision = PermissionTypes.Full;

		private PermissionTypes minimalPermisionLevel = PermissionTypes.Full;

		private bool isValid = true;

		private string errorMessage = string.Empty;

		private string validationGroup = string.Empty;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
		public virtual bool IsValid
		{
			get
			{
				return isValid;
			}

			set
			{
				isValid = value;
			}
		}

		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		/// <value>The error message.</value>
		public virtual string ErrorMessage
		{
			get
			{
				return errorMessage;
			}

			set
			{
				errorMessage = value;
			}
		}

		/// <summary>
		/// Gets or sets the validation group.
		/// </summary>
		/// <value>The validation group.</value>
		public string ValidationGroup
		{
			get
			{
				return validationGroup;
			}
			set
			{
				validationGroup = value;
			}
		}

		/// <summary>
		/// Gets or sets the control permission.
		/// </summary>
		/// <value>The control permission.</value>
		public virtual PermissionTypes ControlPermission
		{
			get
			{
				return controlPermision;
			}

			set
			{
				controlPermision = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the minimal permission.
		/// </summary>
		/// <value>The type of the minimal permission.</value>
		public virtual PermissionTypes MinimalPermissionLevel
		{
			get
			{
				return minimalPermisionLevel;
			}

			set
			{
				minimalPermisionLevel = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is submit on enter key.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is submit on enter key; otherwise, <c>false</c>.
		/// </value>
		public virtual bool IsSubmitOnEnterKey
		{
			get { return false; }
		}

		private string defaultPropertyText = string.Empty;

		/// <summary>
		/// Gets or sets the default property text. if the property value was null or empty string.
		/// </summary>
		/// <value>The default property text.</value>
		public string DefaultPropertyText
		{
			get { return defaultPropertyText; }
			set { defaultPropertyText = value; }
		}

		private CurrencyHelper currencyHelper = new CurrencyHelper();

		private bool formatAsMoney;

		public bool FormatAsMoney
		{
			get
			{
				return formatAsMoney;
			}
			set
			{
				formatAsMoney = value;
			}
		}

		private IObjectFormatter formatProvider;

		public virtual IObjectFormatter FormatProvider
		{
			get
			{
				if (formatProvider == null)
				{
					formatProvider = IoC.Resolve<IObjectFormatter>();
				}

				return formatProvider;
			}
			set
			{
				formatProvider = value;
			}
		}

		/// <summary>
		/// Gets the textual representation of one property value passed by parameter.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		protected string GetTextByPropertyValue(object value)
		{
			string text;
			string strValue = value as string;
			if (strValue != null)
			{
				text = strValue;
			}
			else
			{
				text = string.Empty;
			}

			// A non-empty string is used as is. Anything else falls back to the named property or
			// to ToString.
			if (string.IsNullOrEmpty(text))
			{
				IBusinessObject obj = value as IBusinessObject;
				if (obj != null && !string.IsNullOrEmpty(Template.PropertyName) && obj.PropertyMapping.ContainsProperty(Template.PropertyName))
				{
					object propValue = obj.GetProperty(Template.PropertyName);
					if (propValue != null)
					{
						text = propValue.ToString();
					}
				}
				else if (value != null)
				{
					// This branch is also reached for an empty string.
					text = value.ToString();
				}
			}

			// Empty results show DefaultPropertyText instead of a blank.
			if (string.IsNullOrEmpty(text))
			{
				text = DefaultPropertyText;
			}

			return text;
		}

		private object GetInnerObjectPropertyValue(object value)
		{
			object result = value;

			IBusinessObject obj = value as IBusinessObject;
			if (obj != null && !string.IsNullOrEmpty(Template.PropertyName) && obj.PropertyMapping.ContainsProperty(Template.PropertyName))
			{
				object propValue = obj.GetProperty(Template.PropertyName);
				if (propValue != null)
				{
					result = propValue;
				}
			}

			return result;
		}

		protected virtual string FormatPropertyValue(object value)
		{
			// Null shows DefaultPropertyText. An empty string is passed on and cut to an empty
			// string.
			if (value == null)
			{
				return DefaultPropertyText;
			}

			if (!FormatAsMoney)
			{
				return TextUtility.CutText(value.ToString());
			}
			else
			{
				decimal cost;
				// Decimals are formatted directly. Other values are parsed from their text first.
				// If parsing fails, the value is shown as plain cut text.
				if (value is decimal)
				{
					cost = (decimal)value;
					return currencyHelper.SystemMoney(cost);
				}

				decimal? converted = FormatProvider.ParseDecimal(value.ToString());
				if (converted.HasValue)
				{
					return currencyHelper.SystemMoney(converted.Value);
				}

				return TextUtility.CutText(value.ToString());
			}
		}

		System.Web.UI.AttributeCollection IAttributeCollection.Attributes
		{
			get
			{
				return Attributes;
			}
		}
	}
}
