/*
 * Control template that stores focus and blur highlight scripts and manages its validator list by
 * exact runtime type. IsRequired and RegularExpression read from that list, and setting them adds,
 * removes or updates a RequiredValidator or RegularExpressionValidator. AddValidator stamps the
 * template's property name, display name and entity type onto each validator it adds. Input
 * controls call AddHighlightScript during pre-render to write the scripts into their attributes.
 */
using System.Collections.Generic;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs.Common;
using norteNia.Core.Config.Constants;
using norteNia.Core.Validation;
using norteNia.Validation.Validators;

namespace Core.Web.Objects.Controls
{
	public class CoreControlTemplate : ControlTemplate
	{
		private string highlightScript = string.Empty;
		private string unhighlightScript = string.Empty;
		private bool highlightOnFocus = false;

		public string HighlightScript
		{
			get { return highlightScript; }
			set { highlightScript = value; }
		}

		public string UnhighlightScript
		{
			get { return unhighlightScript; }
			set { unhighlightScript = value; }
		}

		public bool HighlightOnFocus
		{
			get { return highlightOnFocus;}
			set { highlightOnFocus = value;}
		}

		public override bool IsRequired
		{
			get { return ContainsValidator<RequiredValidator>(); }
			set
			{
				// Setting true twice still leaves a single RequiredValidator, and setting false
				// when none is present does nothing.
				bool hasValue = ContainsValidator<RequiredValidator>();
				if (value)
				{
					if (!hasValue)
					{
						AddValidator(new RequiredValidator());
					}
				}
				else
				{
					if (hasValue)
					{
						RemoveValidator<RequiredValidator>();
					}
				}
			}
		}

		public string RegularExpression
		{
			get
			{
				RegularExpressionValidator validator = GetValidator<RegularExpressionValidator>();
				return validator != null ? validator.Pattern : null;
			}
			set
			{
				RegularExpressionValidator validator = GetValidator<RegularExpressionValidator>();
				// With an existing validator, null or empty text removes it and any other text
				// replaces its pattern. Without one, any value, even null or empty, adds a new
				// validator.
				if ( validator != null )
				{
					if ( string.IsNullOrEmpty(value) )
					{
						Validators.Remove( validator );
					}
					else
					{
						validator.Pattern = value;
					}
				}
				else
				{
					AddValidator( new RegularExpressionValidator( value ) );
				}
			}
		}

		/// <summary>
		/// Matches by exact runtime type, so a validator derived from T is not counted. The loop
		/// stops at the first match.
		/// </summary>
		public bool ContainsValidator<T>()
		{
			bool result = false;
			foreach (IExtendedValidator validator in Validators)
			{
				if (validator.GetType().Equals(typeof(T)))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		public T GetValidator<T>() where T : class
		{
			foreach ( IExtendedValidator validator in Validators )
			{
				if ( validator.GetType().Equals( typeof( T ) ) )
				{
					return validator as T;
				}
			}
			return null;
		}

		public void AddValidator( Validator validator )
		{
			// Values are copied at the moment of adding, so later changes to PropertyName,
			// DisplayName or Entity do not reach validators already in the list. TypeToValidate is
			// left untouched when Entity is null.
			validator.PropertyName = PropertyName;
			validator.DisplayName = DisplayName;
			if( Entity != null )
			{
				validator.TypeToValidate = Entity.GetType();
			}
			Validators.Add( validator );
		}

		public void RemoveValidator<T>() where T : class, IExtendedValidator
		{
			IExtendedValidator validator = null;
			foreach (IExtendedValidator item in Validators)
			{
				if (item.GetType().Equals(typeof(T)))
				{
					validator = item;
					break;
				}
			}
			// Only the first match is removed. When nothing matches, Remove is called with null.
			Validators.Remove(validator);
		}

		public void AddHighlightScript( IAttributeCollection control )
		{
			// Without HighlightOnFocus the control's attributes are left as they are.
			if(HighlightOnFocus)
			{
				control.Attributes[Config<JSConstants>.Current.FocusEvent] = HighlightScript;
				control.Attributes[Config<JSConstants>.Current.BlurEvent] = UnhighlightScript;
			}
		}

        public void RemoveHighlightScript(IAttributeCollection control)
        {
            // Clears both event attributes by setting them to empty strings rather than removing
            // the keys.
            control.Attributes[Config<JSConstants>.Current.FocusEvent] = string.Empty;
            control.Attributes[Config<JSConstants>.Current.BlurEvent] = string.Empty;
        }
	}
}
