/*
 * Renders the admin version of a postcode lookup. It writes the postcode box, then a Find link
 * shown only when an address service is set and enabled, then a line break. Once a search has
 * returned entries, it adds a results panel. The panel holds a title, a close link that hides it
 * by client script, and one postback link per address. A registered script then moves the panel by
 * configured admin offsets. Postcode must be set before any member is used, since each one reads
 * from it.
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

    public class PostcodeLookupAdminRenderer : AbstractControlRenderer, IPostcodeLookupRenderer
    {
        /// <summary>
        /// The results panel's element ID; the hide link and the move script both target it.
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
            Postcode.PostcodeBox.RenderControl(writer);
            
            if(Postcode.AddressService != null && Postcode.UseAddressService)
            {
                RenderFindButton(writer);
            }

            writer.WriteBreak();

            // Each check guards the next, so missing results, a null entry list or an empty one
            // all skip the panel.
            if (Postcode.FetchedResults != null && Postcode.FetchedResults.Entries != null && Postcode.FetchedResults.Entries.Count > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ResultsID);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.PostCodeLookupClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                writer.RenderBeginTag(HtmlTextWriterTag.H5);
                writer.Write(UI.PostcodeResultsTitle);
                writer.RenderEndTag();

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

                int left = Config<Core.Web.Constants.Constants>.Current.PostcodeAdminLeftShift;
                int top = Config<Core.Web.Constants.Constants>.Current.PostcodeAdminTopShift;

                // Formats the move template with the panel ID and the left and top shifts, e.g.
                // the ID, 10 and 20 for shifts of 10 and 20.
                Postcode.ClientScriptManager.RegisterStartUpScript(Config<JSConstants>.Current.SetAddressLookupPositionScriptName, string.Format(
                    Config<JSConstants>.Current.MoveScriptTemplate, ResultsID, left, top));
            }
        }

        private void RenderFindButton(HtmlTextWriter writer)
        {
            // All five attributes go onto the anchor opened below, and the inner span gets none;
            // clicking posts back the search action, and the href is js.Void.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "cursor : pointer");
            writer.AddAttribute(js.ClickEvent, Postcode.GetPostBackEventReference(actions.Search));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.AdminPostcodeButtonClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Title, UI.PostcodeSearchButtonText);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
            
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(UI.PostcodeSearchButtonText);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        public void GetResultsHtml(IAddressSearchResult results, HtmlTextWriter writer)
        {
            foreach (IAddressSearchResultEntry item in results.Entries)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);

                writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
                // The postback argument is "Select" followed by the entry's address ID, e.g.
                // "Select42" for ID 42, so the argument names the chosen address.
                writer.AddAttribute(js.ClickEvent, Postcode.GetPostBackEventReference("Select" + item.AddressID));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                // Each entry's description is followed by the &raquo; entity.
                writer.Write("{0} &raquo;", item.Description);
                writer.RenderEndTag();

                writer.RenderEndTag();
            }
        }
    }
}
