/*
 * Default CSS class names, property names and delimiters used when building class and inline style
 * text. The ConfigProvider attribute ties the class to an XML file under Config/Controls.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Controls/CssConstants.xml")]
    public class CssConstants : Config<CssConstants>
    {
        //general:
        public string AttributesDelimeter = ";";
        /// <summary>
        /// In inline style text, ":" separates a property from its value and ";" separates
        /// declarations.
        /// </summary>
        public string AttributeValueDelimeter = ":";
        public string Pixels = "px";

        //css classes
        public string RequiredCssClass = "FieldRequired";
        public string ErrorCssClass = "FieldError";
        public string HandCssClass = "cursor-hand";

        public string Border = "border";

        public string Clear = "clear";
        public string Both = "both";
        public string Left = "left";
        public string Right = "right";

        public string Height = "height";

        //tip
        public string ErrorResultClass = "error";
        public string SuccessResultClass = "success";
        public string PngClass = "png";
        public string LinksClass = "links";

        public string ValidationSummaryClass = "error-list";

        public string NotHideRowClass = "not-hide-row";
    }
}
