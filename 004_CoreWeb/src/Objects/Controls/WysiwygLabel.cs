/*
 * Admin label that shows its text in a div carrying the configured WYSIWYG label class, its client
 * id and any custom attributes, in place of the base label markup.
 */
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

using norteNia.Controls;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls
{
    public class WysiwygLabel : Label
    {
        public WysiwygLabel()
        {
            this.CssClass = Config<CssConstants>.Current.AdminWysiwygLabelClass;
        }

        public override object PropertyValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                // The text comes from the inherited conversion of the assigned value, so the
                // getter returns that text, not the original object.
                string text = GetTextByPropertyValue(value);
                this.Text = text;
            }
        }

        public override void RenderControl(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            Attributes.Render(writer);

            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.Write(this.Text);

            writer.RenderEndTag();
        }
    }
}
