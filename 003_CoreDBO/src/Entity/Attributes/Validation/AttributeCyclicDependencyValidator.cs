/*
 * Checks that following ParentAttribute links from an attribute never returns to one already seen.
 * The attribute class creates a new validator for each property it marks. IsValid walks up the
 * chain and reloads each parent by its AttributeID through Factory<Attribute>. The error message
 * fills the cyclic dependency template from MessageTemplates with the display name, capitalised
 * and with its article.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using norteNia.Validation.Configuration;
using norteNia.Validation.Validators;

using Wintellect.PowerCollections;

namespace Core.DBO.Entity.Attributes.Validation
{
    public class AttributeCyclicDependencyValidator : Validator
    {
        protected override bool IsValid(object value, object objectToValidate)
        {
            // A null value, or a value that is not an Attribute, passes at once.
            var attribute = value as Attribute;

            if (attribute == null)
            {
                return true;
            }

            var result = true;
            // This set holds the attributes already visited. The start is added first, so a chain
            // that leads back to it is caught.
            var set = new Set<Attribute>();

            set.Add(attribute);

            // The walk starts from the parent, so the starting attribute itself is never reloaded.
            attribute = attribute.ParentAttribute;
            while (attribute != null)
            {
                // The in-memory parent is replaced by the object GetByID returns for its
                // AttributeID. A null result ends the loop, because the while condition then
                // fails.
                attribute = Factory<Attribute>.Current.GetByID(attribute.AttributeID);
                // if attribute doesn't exist, no error should be raised
                if (attribute != null)
                {
                    // A repeat means a cycle, and the loop stops at the first one. Trace A→B→A:
                    // the set starts as {A}, B is loaded and added, then A is loaded, matches the
                    // set and gives false.
                    if (set.Contains(attribute))
                    {
                        result = false;
                        break;
                    }

                    set.Add(attribute);
                    attribute = attribute.ParentAttribute;
                }
            }

            return result;
        }

        public override string ErrorMessageTemplate
        {
            // The template is read from the MessageTemplates config on each access.
            get { return Config<MessageTemplates>.Current.CyclicDependencyValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            // Passes the display name with its article, capitalised, as an extra argument to the
            // base message builder.
            return base.GetErrorMessage(value, objectToValidate, TextUtility.Capitalize(DisplayName.Article()));
        }
    }

    /// <summary>
    /// This validator checks that there is no assignment circularity in an attribute parenthood system.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = true)]
    public class AttributeCyclicDependencyValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// Returns a new validator on each call, so no state is shared between uses.
        /// </summary>
        protected override Validator CreateValidator()
        {
            return new AttributeCyclicDependencyValidator();
        }
    }
}
