/*
 * Label that shows its template's display name when the assigned value equals the formatted true
 * value, and empty text otherwise. It derives from this document's Label, so the empty text for
 * false also gets the hide-row class at pre-render.
 */
using norteNia.Core.Utilities;

namespace Core.Web.Objects.Controls
{
	public class BooleanLabel : Label
	{
		private bool propertyIsTrue;


        public override object PropertyValue
        {
            get
            {
                return propertyIsTrue;
            }
            set
            {
                // Any value that does not equal FormatProvider's form of true, null included,
                // clears the text. The getter then returns only this bool, not the value that was
                // set.
                if (FormatProvider.FormatBool(true).Equals(value))
                {
                    propertyIsTrue = true;
                    Text = TextUtility.FormatText(Template.DisplayName);
                }
                else
                {
                    propertyIsTrue = false;
                    Text = string.Empty;
                }
            }
        }
	}
}
