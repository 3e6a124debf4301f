/*
 * Date text box with a configured CSS class that adds its template's highlight scripts during
 * pre-render. When it is disabled and RenderLabelWhenDisabled is true (the default), it replaces
 * the normal markup with a hidden input carrying the same id, name and Text, plus a div that shows
 * the Text. That div gets the hide-row class when the user lacks permission and the text is empty,
 * and the disabled-input class otherwise. Through IExtendedInput it can add itself to a container.
 */
using System.Web.UI;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;
using ADateTextBox = norteNia.Controls.Inputs.DateTextBox;

namespace Core.Web.Objects.Controls
{
    public class DateTextBox : ADateTextBox, IExtendedInput
    {
        private readonly CoreControlTemplate template = new CoreControlTemplate();
        private bool renderLabelWhenDisabled = true;

        public override norteNia.Controls.Inputs.Common.IControlTemplate Template
        {
            get { return template; }
        }

        public CoreControlTemplate ExtendedTemplate
        {
            get { return template; }
        }

        public bool RenderLabelWhenDisabled
        {
            get { return renderLabelWhenDisabled; }
            set { renderLabelWhenDisabled = value; }
        }

        protected bool HavePermissions
        {
            get { return ControlPermission >= MinimalPermissionLevel; }
        }

        public DateTextBox()
        {
            CssClass = Config<CssConstants>.Current.DateTextBoxCssClass;
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            // The control itself is passed as the attribute collection, so the scripts land on its
            // own attributes.
            ExtendedTemplate.AddHighlightScript(this);
        }
        public override void RenderControl(HtmlTextWriter writer)
        {
            // Only a disabled box with the flag set takes the hidden-input path. For example,
            // Enabled false with RenderLabelWhenDisabled false still uses base rendering.
            // Permissions are checked only inside that path, unlike in CheckBox.
            if (Enabled || !RenderLabelWhenDisabled)
            {
                base.RenderControl(writer);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
                writer.RenderBeginTag( HtmlTextWriterTag.Input );
                writer.RenderEndTag();

                if( !HavePermissions && string.IsNullOrEmpty( Text ))
                {
                    writer.AddAttribute( HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.HideRowClass );
                }
                else
                {
                    writer.AddAttribute( HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.DisabledInputClass );
                }
                
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.Write(Text);
                writer.RenderEndTag();
            }
        }

        #region IExtendedInput Members

        public void AddToContainer(Control container)
        {
            container.Controls.Add(this);
        }

        #endregion
    }
}
