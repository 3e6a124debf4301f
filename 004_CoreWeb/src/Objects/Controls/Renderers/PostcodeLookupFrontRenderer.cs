/*
 * Renders the public version of a postcode lookup. The postcode box and a Find button sit in
 * styled spans inside a combined-field div. When a search has returned entries, the same kind of
 * results panel as the admin renderer follows, moved by the front-end shifts. Unlike the admin
 * view, the Find button is rendered whatever the address service settings are.
 */
namespace Core.Web.Objects.Controls.Renderers
{
    using System.Web.UI;
    using norteNia.BLL.Address;
    using norteNia.BLL.Controls;
    using norteNia.BLL.Controls.Renderers;
    using norteNia.Controls.Renderers;
    using norteNia.Core.Config.Constants;

    using Core.Web.Constants;
    using Core.Web.Constants.UI;

    public class PostcodeLookupFrontRenderer : AbstractControlRenderer,IPostcodeLookupRenderer
    {

        /// <summary>
        /// The results panel's element ID; the close link and the move script both use it to reach
        /// the panel.
        /// </summary>
        public string ResultsID
        {
            get { return Postcode.ClientID + Config<Core.Web.Constants.Constants>.Current.PostcodeSearchResultsIDPostfix; }
        }

        protected UI UI
        {
            get { return Config<UI>.Current; }
        }

        public PostcodeLookup Postcode { get; set; }

        public override void RenderControl(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "CombinedField");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "InputLine InputLineSize-D");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            
            Postcode.PostcodeBox.RenderControl(writer);
            
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "InputButton InputButtonViewA InputButtonFixed InputButtonSize-AA");

            writer.RenderBeginTag(HtmlTextWriterTag.Span);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "In");
            
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            
            // The innermost of the three nested spans is the button face; its ID is the lookup's
            // client ID plus a configured button suffix.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "InputFake");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Postcode.ClientID + Config<Core.Web.Constants.Constants>.Current.PostcodeSearchButtonIDPostfix);
            
            // Clicking posts back the search action through a plain onclick attribute.
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Postcode.GetPostBackEventReference(actions.Search));
            
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            
            writer.Write("Find");
            
            writer.RenderEndTag();

            writer.RenderEndTag();

            // Closes the outer button span, and the next end tag closes the combined-field div.
            writer.RenderEndTag();

            writer.RenderEndTag();

            // Null results, a null entry list or zero entries each skip the panel.
            if (Postcode.FetchedResults != null && Postcode.FetchedResults.Entries != null && Postcode.FetchedResults.Entries.Count > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ResultsID);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.PostCodeLookupClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                writer.RenderBeginTag(HtmlTextWriterTag.H5);
                writer.Write(UI.PostcodeResultsTitle);
                writer.RenderEndTag();

                // The close link's href is a script URL built from the hide template and the panel
                // ID, so clicking it hides the panel through client script.
                string hideJs = js.JavascriptPrefix + string.Format(Config<JSConstants>.Current.HideElementTemplate, ResultsID);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, hideJs);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.PostCodeLookupCloseLinkClass);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(UI.PostcodeCloseLinkText);
                writer.RenderEndTag();

                writer.RenderBeginTag(HtmlTextWriterTag.Ul);

                GetResultsHtml(Postcode.FetchedResults, writer);

                writer.RenderEndTag();

                writer.RenderEndTag();

                // These are the front-end offsets; the admin renderer reads separate admin values.
                int left = Config<Core.Web.Constants.Constants>.Current.PostcodeFrontLeftShift;
                int top = Config<Core.Web.Constants.Constants>.Current.PostcodeFrontTopShift;

                Postcode.ClientScriptManager.RegisterStartUpScript(Config<JSConstants>.Current.SetAddressLookupPositionScriptName, string.Format(
                    Config<JSConstants>.Current.MoveScriptTemplate, ResultsID, left, top));
            }
        }

        /// <summary>
        /// Writes one li per entry in list order; the caller opens and closes the surrounding ul.
        /// </summary>
        public void GetResultsHtml(IAddressSearchResult results, HtmlTextWriter writer)
        {
            foreach (IAddressSearchResultEntry item in results.Entries)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);

                writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
                // The postback argument is "Select" plus the entry's address ID, e.g. "Select42".
                writer.AddAttribute(js.ClickEvent, Postcode.GetPostBackEventReference("Select" + item.AddressID));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("{0} &raquo;", item.Description);
                writer.RenderEndTag();

                writer.RenderEndTag();
            }
        }
    }
}
