/*
 * Default HTML tag names, attribute names, entities and small format templates that controls use
 * when writing markup. The ConfigProvider attribute ties the class to an XML file under
 * Config/Controls.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Controls/HtmlConstants.xml")]
    public class HtmlConstants : Config<HtmlConstants>
    {
        public string Img = "img";
        public string Div = "div";
        public string Span = "span";
        public string Input = "input";
        public string Table = "table";
        public string TableBody = "tbody";
        public string TableRow = "tr";
        public string TableCell = "td";
        public string TableHeadCell = "th";

        public string Center = "center";

        public string Src = "src";
        public string Alt = "alt";
        public string Style = "style";
        public string ClassAttribute = "class";
        public string Type = "type";
        public string Id = "id";
        public string Name = "name";
        public string Value = "value";
        public string Cellspacing = "cellspacing";
        public string Cellpadding = "cellpadding";
        public string Border = "border";
        public string CheckedAttribute = "checked";

        public string ReadOnly = "readonly";
        public string Enabled = "enabled";
        public string Disabled = "disabled";

        public string CheckBox = "checkbox";
        public string Hidden = "hidden";
        public string Button = "button";

        /// <summary>
        /// This is the non-breaking space entity, so an otherwise empty cell still renders with
        /// content.
        /// </summary>
        public string WhiteSpace = "&nbsp;";
        public string EmptyLink = "#";
        public string Pound = "&amp;pound;";
        /// <summary>
        /// {0} takes the already formatted number: PercentableGridColumn passes "12.50" and gets
        /// "12.50%".
        /// </summary>
        public string PercentTemplate = "{0}%";
    }
}
