/*
 * Library input button preset with the configured admin button class and with mouse-over and
 * mouse-out scripts written straight into its attributes. CausesValidation is set to false.
 */
using Core.Web.Constants;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls
{
	public class InputButton : norteNia.Controls.Inputs.InputButton
	{
		public InputButton()
		{
			Attributes[Config<norteNia.Controls.Constants.HtmlConstants>.Current.ClassAttribute] = Config<CssConstants>.Current.AdminButtonClass;
			Attributes[Config<norteNia.Controls.Constants.JSConstants>.Current.MouseOverEvent] = Config<norteNia.Controls.Constants.JSConstants>.Current.ButtonMouseOverScript;
			Attributes[Config<norteNia.Controls.Constants.JSConstants>.Current.MouseOutEvent] = Config<norteNia.Controls.Constants.JSConstants>.Current.ButtonMouseOutScript;
			CausesValidation = false;
		}
	}
}
