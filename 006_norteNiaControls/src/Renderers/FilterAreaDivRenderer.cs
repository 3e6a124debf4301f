/*
 * Writes the HTML for a filter area. The first filter always appears as a labelled div followed by
 * search and clear buttons. When there is more than one filter, it also adds an advanced-filters
 * toggle link and a hidden table holding the remaining filters. RenderControl chooses the single
 * or multi layout from the filter count. The multi layout also registers a startup script
 * formatted with the toggle link's id and the hidden table's id, so those ids must match the ones
 * written into the markup. HtmlTextWriter attaches attributes added with AddAttribute to the next
 * RenderBeginTag, so each attribute group sits directly before its tag.
 */
using System;
using System.Web.UI;
using norteNia.Controls.Filters;
using norteNia.Controls.Constants;
using norteNia.Core.Config.Constants;
using System.Text;

namespace norteNia.Controls.Renderers
{
    public class FilterAreaDivRenderer : AbstractControlRenderer, IFilterAreaRenderer
    {
        #region Fields

        /// <summary>
        /// Area being rendered; while it is null, RenderControl writes nothing.
        /// </summary>
        private FiltersArea filtersArea;

        #endregion

        #region Properties

        public FiltersArea FiltersArea
        {
            get { return filtersArea; }
            set { filtersArea = value; }
        }

        #endregion

        #region Implementation of IFilterAreaRenderer

        /// <summary>
        /// The setter keeps the value only if it is a FiltersArea; any other IFiltersArea
        /// implementation is stored as null, and RenderControl then outputs nothing.
        /// </summary>
        IFiltersArea IFilterAreaRenderer.FiltersArea
        {
            get { return FiltersArea; }
            set { FiltersArea = value as FiltersArea; }
        }
        #endregion

        public override void RenderControl(HtmlTextWriter writer)
        {
            // A null area, a null filter list or an empty list produces no output at all, so no
            // buttons or scripts are emitted either.
            if (filtersArea == null || filtersArea.Filters == null || filtersArea.Filters.Count < 1)
                return;
            // With exactly one filter there is nothing to hide, so no advanced toggle, table or
            // startup script is written.
            if (filtersArea.Filters.Count == 1)
            {
                RenderSingleFilterArea(writer);
                return;
            }

            RenderMultiFilterArea(writer);

        }

        private void RenderSingleFilterArea(HtmlTextWriter writer)
        {
            RenderSimpleFilter(FiltersArea.Filters[0], writer);
            RenderFilterButtons(writer);
        }

        private void RenderMultiFilterArea(HtmlTextWriter writer)
        {
            // The script is registered before any markup is written; its arguments name the toggle
            // link and table ids written further down.
            RegisterStartUpScripts();
            // The first filter is always shown inline, and RenderAdvancedFilters skips it so it is
            // not written twice.
            RenderSimpleFilter(FiltersArea.Filters[0], writer);
            RenderFilterButtons(writer);
            RenderAdvancedButton(writer);
            // These attributes are added only after the toggle link has been closed, so they land
            // on the table, which starts with display:none.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, AdvancedFiltersAreaID);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "display:none");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, FiltersArea.Config.AdvancedFiltersAreaClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            RenderAdvancedFilters(writer);
            writer.RenderEndTag();
        }

        private void RenderAdvancedFilters(HtmlTextWriter writer)
        {
            // The flag skips only the first filter; for example, filters A, B and C produce
            // advanced rows for B and C.
            bool first = true;
            foreach (IFilterControl filter in FiltersArea.Filters)
            {
                if (!first)
                    RenderAdvancedFilter(filter, writer);
                if (first)
                    first = false;
            }
        }

        private void RenderAdvancedFilter(IFilterControl filter, HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // The title cell class starts from the valid class, and an invalid filter gets the
            // invalid class appended after a space, so valid class A and invalid class B give "A
            // B".
            StringBuilder classBuilder = new StringBuilder(Config<FiltersConfig>.Current.ValidAdvancedFilterTitleClass);
            if (!filter.IsValid)
                classBuilder.AppendFormat(" {0}", Config<FiltersConfig>.Current.InvalidAdvancedFilterTitleClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, classBuilder.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(filter.Title);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<FiltersConfig>.Current.AdvancedFilterItemClass);
            // The filter is rendered through a cast to System.Web.UI.Control, so every filter in
            // the list must derive from Control or the cast throws InvalidCastException.
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            ((System.Web.UI.Control)filter).RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderSimpleFilter(IFilterControl filter, HtmlTextWriter writer)
        {
            // Outer div for the filter; the For attribute added next lands on the label and points
            // it at the filter control's ClientID.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, FiltersArea.Config.FilterItemClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.For, ((System.Web.UI.Control)filter).ClientID);
            // Unlike the advanced rows, the valid and invalid title classes are alternatives here
            // rather than combined.
            string titleClass = filter.IsValid ? Config<FiltersConfig>.Current.ValidFilterTitleClass : Config<FiltersConfig>.Current.InvalidFilterTitleClass;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, titleClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Label);
            writer.Write(filter.Title);
            writer.RenderEndTag();
            ((System.Web.UI.Control)filter).RenderControl(writer);
            writer.RenderEndTag();

        }

        private void RenderButton(HtmlTextWriter writer, string text, string reference)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "cursor : pointer");
            writer.AddAttribute(js.ClickEvent, reference);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, js.Void);
            // The id is the area's ClientID followed by the button title with spaces removed, e.g.
            // ClientID f1 and title "Clear all" give f1Clearall; the two buttons get distinct ids
            // only while their titles differ after that removal.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, FiltersArea.ClientID + text.Replace(" ", String.Empty));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, FiltersArea.Config.ButtonsCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(text);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderFilterButtons(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, FiltersArea.Config.ButtonsAreaClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            // Search is written before Clear, and each button receives the area's matching script
            // reference as its click value.
            RenderButton(writer, Config<ControlConstants>.Current.FilterSearchButtonTitle, FiltersArea.SearchReference);
            RenderButton(writer, Config<ControlConstants>.Current.FilterClearButtonTitle, FiltersArea.ClearReference);
            writer.RenderEndTag();
        }

        private void RenderAdvancedButton(HtmlTextWriter writer)
        {
            // This id is also passed as the first startup-script argument; the link gets no click
            // attribute of its own here.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, FiltersArea.AdvancedButtonID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, FiltersArea.Config.AdvancedButtonClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "cursor : pointer");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write(Config<ControlConstants>.Current.FilterAdvancedButtonTitle);
            writer.RenderEndTag();
        }

        private string AdvancedFiltersAreaID
        {
            // Built as ClientID, delimiter and configured suffix, e.g. f1, _ and adv give f1_adv;
            // the table id and the second script argument both come from this property, so they
            // always match.
            get { return FiltersArea.ClientID + FiltersArea.Config.ItemsDelimiter + FiltersArea.Config.AdvancedFiltersAreaID; }
        }

        private void RegisterStartUpScripts()
        {
            // The configured script is a format string with four placeholders: {0} the toggle link
            // id, {1} the hidden table id, {2} "true" or "false" for default expansion, and {3}
            // the area's state key.
            string script = FiltersArea.Config.FiltersAreaInitializationScript;

            script = String.Format(script, FiltersArea.AdvancedButtonID, AdvancedFiltersAreaID, FiltersArea.IsExpandedByDefault.ToString().ToLower(), FiltersArea.StateKey);
            // The script name includes the area's ClientID, so different filter areas on one page
            // register under different names.
            FiltersArea.ClientScriptManager.RegisterStartUpScript(StartUpScriptName, script);
        }

        private string StartUpScriptName
        {
            get { return js.Initialization + FiltersArea.ClientID + FiltersArea.Config.FiltersAreaInitializationScriptID; }
        }
    }
}
