/*
 * Base drop-down for admin forms. It applies the admin CSS class and carries one
 * CoreControlTemplate, exposed both as Template and as ExtendedTemplate. It adds a highlight
 * script at prerender. When disabled, it renders a hidden input plus a text div instead of a
 * select, so the selected value still posts back.
 */
namespace Core.Web.Objects.Controls {
    using Core.Web.Constants;
    using norteNia.Controls;
    using norteNia.Controls.Inputs;
    using norteNia.Controls.Inputs.Common;
    using norteNia.Core.Config.Constants;
    using norteNia.ExtendedControls.Inputs;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class DropDownList : norteNia.Controls.Inputs.DropDownList, IExtendedInput, IAttributeCollection {
        /// <summary>
        /// A single instance, so Template and ExtendedTemplate always return the same object.
        /// </summary>
        private readonly CoreControlTemplate template = new CoreControlTemplate();

        public DropDownList() {
            CssClass = Config<CssConstants>.Current.AdminDropDownListClass;
        }

        public void AddToContainer(Control container) {
            container.Controls.Add(this);
        }

        /// <summary>
        /// True when ControlPermission is at least MinimalPermissionLevel.
        /// </summary>
        protected bool HavePermissions {
            get { return ControlPermission >= MinimalPermissionLevel; }
        }

        protected override void OnPreRender(System.EventArgs e) {
            base.OnPreRender(e);
            ExtendedTemplate.AddHighlightScript(this);
        }

        public CoreControlTemplate ExtendedTemplate {
            get { return template; }
        }

        public override IControlTemplate Template {
            get {
                return template;
            }
        }

        /// <summary>
        /// Renders nothing when there is no selected item. The hidden input reuses the control's id
        /// and name, so the value is posted under the same key as an enabled select. The text div
        /// is shown as a disabled input when the user has permission or the value is not the
        /// default. Otherwise it gets the hide-row class, so a default value is hidden from users
        /// without permission.
        /// </summary>
        private void RenderDisabledControl(HtmlTextWriter writer) {
            if (SelectedItem != null) {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedItem.Value);
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                if (HavePermissions || SelectedItem.Value != DefaultItemValue) {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.DisabledInputClass);
                }
                else {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.HideRowClass);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(SelectedItem.Text);
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Enabled alone decides between the normal select and the read-only rendering.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer) {
            if (Enabled) {
                base.RenderControl(writer);
            }
            else {
                RenderDisabledControl(writer);
            }
        }
    }
}
