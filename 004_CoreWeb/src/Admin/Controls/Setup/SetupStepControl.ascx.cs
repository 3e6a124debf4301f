/*
 * Base for setup wizard steps. Subclasses supply a title and description and raise next-step or
 * previous-step events to whoever subscribes, while a helper builds the CSS classes for each input
 * region.
 */
namespace Core.Web.Admin.Controls.Setup
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Text;

    using norteNia.Controls;
    using norteNia.Controls.Inputs;

    using Core.Web.Constants;
    using norteNia.Core.Config.Constants;

    public partial class SetupStepControl : BaseControl
    {
        public virtual string Title
        {
            // Empty unless a step overrides it.
            get { return string.Empty; }
        }

        public virtual string Description
        {
            get { return string.Empty; }
        }

        public event EventHandler NextStep;

        public event EventHandler PreviousStep;

        /// <summary>
        /// Starts from the base region class and appends the invalid class when validation failed,
        /// plus a checkbox or text-area class chosen by the control's type. For example, an invalid
        /// checkbox gets all three classes, separated by spaces.
        /// </summary>
        protected string GetRegionCSSClass(IValidator control)
        {
            StringBuilder styles = new StringBuilder(Config<CssConstants>.Current.InputRegionClass);

            if (!control.IsValid)
            {
                styles.AppendFormat(" {0}", Config<CssConstants>.Current.InputRegionInvalidClass);
            }

            if (control is CheckBox)
            {
                styles.AppendFormat(" {0}", Config<CssConstants>.Current.AdminCheckBoxRegionClass);
            }

            if (control is Objects.Controls.TextArea)
            {
                styles.AppendFormat(" {0}", Config<CssConstants>.Current.AdminFCKEditorRegionClass);
            }

            return styles.ToString();
        }

        protected void FireNextStepEvent()
        {
            if (NextStep != null)
            {
                NextStep(this, EventArgs.Empty);
            }
        }

        protected void FirePreviousStepEvent()
        {
            if (PreviousStep != null)
            {
                PreviousStep(this, EventArgs.Empty);
            }
        }
    }
}
