/*
 * Renders a label for a related input, taking its text, required state and error state from that
 * input. InputToDisplay is either set directly or found by InputToDisplayID in the naming
 * container. The name, validity, required flag and client ID all read from that input and its
 * template. Render combines the normal, required and error classes, then writes the display name,
 * an optional colon and, for required inputs, an optional asterisk span.
 */
using System;
using System.Web.UI;
using norteNia.Controls.Inputs.Common;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;

namespace norteNia.Controls.Inputs
{
    public class FieldView : Control, IFieldView
    {
        private string propertyName = String.Empty;
        private IRichInput inputToDisplay;
        private string inputToDisplayID = string.Empty;
        private string asterix = Config<InputsConfig>.Current.Asterix;
        private string colons = Config<InputsConfig>.Current.Colons;
        private bool renderColons = true;
        private string normalCssClass = Config<InputsConfig>.Current.NormalCssClass;
        private string errorCssClass = Config<InputsConfig>.Current.ErrorCssClass;
        private string requiredCssClass = Config<InputsConfig>.Current.RequiredCssClass;
        /// <summary>
        /// Defaults to false, so the asterisk must be switched on even for required inputs.
        /// </summary>
        private bool renderAsterix;
        private string asterixCssClass = Config<InputsConfig>.Current.AsterixCssClass;
        private string cssClass;

        #region Overrides

        protected override void Render(HtmlTextWriter writer)
        {
            // CssClass is rebuilt on every render, replacing any value set on it. With the
            // defaults, a required, invalid field goes "" to "field-required" to "field-required
            // FieldError".
            CssClass = NormalCssClass;
            if (IsRequired)
                CssClass += (CssClass != null && CssClass.Trim().Length > 0) ? " " + RequiredCssClass : RequiredCssClass;
            
            if (!IsValid)
                CssClass += (CssClass != null && CssClass.Trim().Length > 0) ? " " + ErrorCssClass : ErrorCssClass;
     
            writer.AddAttribute("class", CssClass);
            // Ties the label to the input's client ID; the attribute is empty when the input is
            // missing or is not a Control.
            writer.AddAttribute("for", ControlClientID);

            writer.RenderBeginTag("label");
                writer.Write(PrepareText(DisplayName));
                if (RenderColons)
                    writer.Write(Colons);
                // The asterisk span sits inside the label after the colon, e.g. First Name:<span
                // class="note">*</span>.
                if (IsRequired && RenderAsterix)
                {
                    writer.AddAttribute("class", AsterixCssClass);
 
                    writer.RenderBeginTag("span");
                    writer.Write(Asterix);
                    writer.RenderEndTag(); //span
                }
            writer.RenderEndTag(); //label
        }

        #endregion

        #region IDataFieldView Members

        public string PropertyName
        {
            get
            {
                // Falls back to the template's PropertyName and stores it; while that is still
                // empty, later reads ask the template again.
                if (String.IsNullOrEmpty(propertyName) && InputToDisplay != null)
                {
                    propertyName = InputToDisplay.Template.PropertyName;
                }
                return propertyName;
            }
            set { propertyName = value; }
        }

        public string DisplayName
        {
            get
            {
                // The template's DisplayName wins when non-empty; otherwise PropertyName is passed
                // through TextUtility.InsertSpaceBeforeCapitalLetters.
                if (InputToDisplay != null && InputToDisplay.Template != null &&
                    !String.IsNullOrEmpty(InputToDisplay.Template.DisplayName))
                    return InputToDisplay.Template.DisplayName;
                else
                    return TextUtility.InsertSpaceBeforeCapitalLetters(PropertyName);
            }
        }

        public bool IsValid
        {
            // An input that is not an IValidator, including a missing input, counts as valid, so
            // no error class is added.
            get { return !(InputToDisplay is IValidator) || (InputToDisplay as IValidator).IsValid; }
        }

        public string ErrorMessage
        {
            get
            {
                if (InputToDisplay is IValidator)
                    return (InputToDisplay as IValidator).ErrorMessage;
                else
                    return string.Empty;
            }        
        }

        public bool IsRequired
        {
            get
            {
                // A missing input is never required.
                return InputToDisplay != null && InputToDisplay.Template.IsRequired;
            }
        }

        #endregion

        #region IValueControl Members

        public string InputToDisplayID
        {
            get { return inputToDisplayID; }
            set { inputToDisplayID = value; }
        }

        public IRichInput InputToDisplay
        {
            get
            {
                // The search is limited to the NamingContainer, not the whole page. When no
                // IRichInput is found, the field hides itself and repeats the search on later
                // reads.
                if (inputToDisplay == null)
                {
                    inputToDisplay = NamingContainer.FindControl(InputToDisplayID) as IRichInput;
                    if (inputToDisplay == null)
                        Visible = false;
                }

                return inputToDisplay;
            }
            set { inputToDisplay = value; }
        }

        public string ControlClientID
        {
            get
            {
                if (InputToDisplay is Control)
                    return (InputToDisplay as Control).ClientID;
                else
                    return String.Empty;
            }
        }

        #endregion

        #region IExtendedFieldView Members

        public string Asterix
        {
            get { return asterix; }
            set { asterix = value; }
        }

        public bool RenderAsterix
        {
            get { return renderAsterix; }
            set { renderAsterix = value; }
        }

        public string Colons
        {
            get { return colons; }
            set { colons = value; }
        }

        public bool RenderColons
        {
            get { return renderColons; }
            set { renderColons = value; }
        }

        public string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        public string NormalCssClass
        {
            get { return normalCssClass; }
            set { normalCssClass = value; }
        }

        public string ErrorCssClass
        {
            get { return errorCssClass; }
            set { errorCssClass = value; }
        }

        public string RequiredCssClass
        {
            get { return requiredCssClass; }
            set { requiredCssClass = value; }
        }

        public string AsterixCssClass
        {
            get { return asterixCssClass; }
            set { asterixCssClass = value; }
        }

        /// <summary>
        /// Lets subclasses transform the display name before it is written; the base returns it
        /// unchanged.
        /// </summary>
        protected virtual string PrepareText(string text)
        {
            return text;
        }
        #endregion
    }
}
