/*
 * Per-field metadata for an input bound to a business-object property, used to validate a value.
 * ValueType and DisplayName fall back to the entity's PropertyMapping when not set. Validate
 * resets the validator control to valid and skips fields not marked for save. It then parses the
 * value's string form to ValueType through the IoC-resolved formatter. Validators run in order,
 * and the first failure marks the control invalid and stops the rest.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using norteNia.Core.Model;
using norteNia.DAL.BusinessObjects;
using System.Web.UI;
using norteNia.Core.Validation;
using norteNia.Core.Format;
using norteNia.Core.IoC;

namespace norteNia.Controls.Inputs.Common
{
    public class ControlTemplate : IControlTemplate
    {
        private string propertyName;
        private string displayName;
        private IBusinessObject entity;
        /// <summary>
        /// This is true by default. False turns Validate into a no-op that leaves the control
        /// valid.
        /// </summary>
        private bool isForSave = true;
        private bool isRequired;
        private bool isForceDataBind;

        private Type valueType;

        private IList<IExtendedValidator> validators = new List<IExtendedValidator>();

        public virtual string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        public virtual bool IsForSave
        {
            get { return isForSave; }
            set { isForSave = value; }
        }

        public virtual IBusinessObject Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        public Type ValueType
        {
            get
            {
                if (valueType != null)
                {
                    return valueType;
                }
                // An explicit type wins. Without a property name or entity the result is null, and
                // Validate then passes the raw value.
                return (!string.IsNullOrEmpty(PropertyName) && Entity != null) ? Entity.PropertyMapping[PropertyName].PropertyType : null;
            }
            set { valueType = value; }
        }

        public bool IsForceDataBind
        {
            get { return isForceDataBind; }
            set { isForceDataBind = value; }
        }

        public virtual string DisplayName
        {
            get
            {
                // An explicit name wins, then the entity's mapped display name. Without an entity
                // the property name is passed through TextUtility. If both names are empty, the
                // empty displayName is returned.
                return string.IsNullOrEmpty(displayName) && !string.IsNullOrEmpty(PropertyName) ?
                    (Entity != null ? Entity.PropertyMapping[PropertyName].DisplayName : Core.Utilities.TextUtility.InsertSpaceBeforeCapitalLetters(PropertyName))
                     : displayName;
            }
            set { displayName = value; }
        }

        public virtual bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }

        public virtual ICollection<IExtendedValidator> Validators
        {
            get { return validators; }
        }

        public void Validate(IValidator control, object value)
        {
            // Reset first, so a failure from an earlier call does not persist.
            control.IsValid = true;

            if (!IsForSave) return;

            // Null becomes an empty string before parsing.
            string sValue = string.Empty;
            if (value != null)
            {
            	sValue = value.ToString();
            }

        	object objectValue = value;
            if (ValueType != null)
            {
                objectValue = IoC.Resolve<IObjectFormatter>().ParseObject(sValue, ValueType);
            }

        	
            foreach (IExtendedValidator validator in Validators)
            {
            	// A validator without a display name takes this field's, and keeps it for later
            	// calls.
            	if (string.IsNullOrEmpty(validator.DisplayName))
            	{
					validator.DisplayName = DisplayName;	
            	}

				IValidationResult result;
                // Each validator chooses the parsed object or the raw value.
                if (validator.NeedParsedObject)
                {
                    result = validator.Validate(objectValue, Entity);
                }
                else
                {
                    result = validator.Validate(value, Entity);
                }
                if (!result.IsValid)
                {
                    // An error message already on the control is kept. Only the first failure sets
                    // one, because the loop breaks right after.
                    if (string.IsNullOrEmpty(control.ErrorMessage))
                    {
                        control.ErrorMessage = result.ErrorMessage;
                    }
                    control.IsValid = result.IsValid;
                    break;
                }
            }
        }
    }
}
