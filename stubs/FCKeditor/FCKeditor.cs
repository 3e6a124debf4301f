// Stands in for the FCKeditor.Net control (FredCK.FCKeditorV2.FCKeditor), which NuGet does not serve:
// only the members that the project calls. It renders a plain editable text area (no rich-text editor)
// whose value posts back under the control's UniqueID.
namespace FredCK.FCKeditorV2
{
    using System.Collections.Specialized;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Rich-text editor control; here a text area.
    /// </summary>
    public class FCKeditor : Control, IPostBackDataHandler
    {
        /// <summary>
        /// Edited HTML.
        /// </summary>
        public string Value
        {
            get { return (string)ViewState["Value"] ?? string.Empty; }
            set { ViewState["Value"] = value; }
        }

        public Unit Width
        {
            get { return ViewState["Width"] != null ? (Unit)ViewState["Width"] : Unit.Percentage(100); }
            set { ViewState["Width"] = value; }
        }

        public Unit Height
        {
            get { return ViewState["Height"] != null ? (Unit)ViewState["Height"] : Unit.Pixel(200); }
            set { ViewState["Height"] = value; }
        }

        /// <summary>
        /// Editor's client files directory.
        /// </summary>
        public string BasePath { get; set; }

        public string ImageBrowserURL { get; set; }

        public string LinkBrowserURL { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.WriteEncodedText(Value);
            writer.RenderEndTag();
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Value)
            {
                return false;
            }
            Value = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
