/*
 * Per-control required and error CSS class names, initialised from the shared CssConstants when
 * constructed and changeable per instance without altering that config.
 */
using norteNia.Core.Model;

namespace norteNia.Controls.Inputs.Common
{
    public class CssInfo
    {
        private string requiredCssClass
            = Core.Config.Constants.Config<Constants.CssConstants>.Current.RequiredCssClass;
        private string errorCssClass =
            Core.Config.Constants.Config<Constants.CssConstants >.Current.ErrorCssClass;

        public string RequiredCssClass
        {
            get { return requiredCssClass; }
            set { requiredCssClass = value; }
        }

        public string ErrorCssClass
        {
            get { return errorCssClass; }
            set { errorCssClass = value; }
        }
    }
}
