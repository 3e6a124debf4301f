/*
 * Provides the quick search box. During initialization, the search button's onclick becomes a
 * postback for the Search action and its handler is registered. The type list is filled on the
 * first request, and the box is prefilled from the hosting page's current search request. On load,
 * every attribute-bearing child gets an Enter-key script that runs the same postback. The handler
 * validates the keywords and redirects to the first results page for the entered text and selected
 * entity type.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Controls.Utilities;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.BLL.Searching;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.DBO.Static;
using Actions = Core.Web.Constants.Actions;

namespace Core.Web.Controls.Layout
{
    /// <summary>
    /// Represents search section.
    /// </summary>
    public class SearchSection : BaseControl
    {
        protected SearchAutoCompleteTextBox QuickSearchTextBox;
        protected Core.Web.Objects.Controls.DropDownList SearchTypeSelector;
        protected System.Web.UI.HtmlControls.HtmlGenericControl QuickSearchButton;
        protected CustomValidator KeywordsValidator;

        /// <summary>
        /// Gets script that should be passed to the KeyDownScript property of the searche results section.
        /// </summary>
        /// <value>The script.</value>
        public string KeyDownScript
        {
            // Reads the onclick value set in OnInit, so it is empty until initialization has run.
            get { return this.QuickSearchButton.Attributes["onclick"]; }
        }

        /// <summary>
        /// Each read runs the keywords validator and copies its result to the base state, so a
        /// value set through the setter holds only until the next read.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                this.KeywordsValidator.Validate();
                base.IsValid = this.KeywordsValidator.IsValid;

                return base.IsValid;
            }
            set
            {
                base.IsValid = value;
            }
        }

        public string SearchFieldID
        {
            get { return this.QuickSearchTextBox.ClientID; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.QuickSearchButton.Attributes["onclick"] = GetPostBackEventReference(Config<Actions>.Current.Search);

            AddHandler(Config<Actions>.Current.Search, QuickSearchEnterHandler);

            this.BindSearchType();

            // Setting search field control value
            ISearchResultPage page = Page as ISearchResultPage;
            // Only pages implementing ISearchResultPage that have a current request prefill the
            // box. Otherwise the text is left as is.
            if (page != null)
            {
                SearchRequest request = page.CurrentSearchRequest;
                if (request != null)
                {
                    this.QuickSearchTextBox.Text = request.LeastOneWordString;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(KeyDownScript))
            {
                // Unlike the login section, no IsSubmitOnEnterKey check is made here, so every
                // matching control inside this section gets the handler.
                foreach (IAttributeCollection control in PageManager.GetControls<IAttributeCollection>(this))
                {
                    InputsUtility.AddHandler(control, "onkeydown", string.Format(Config<Core.Web.Constants.JSConstants>.Current.OnEnterSearchScriptPattern, KeyDownScript));
                }
            }
        }

        /// <summary>
        /// Handles search request from the quick search text box.
        /// </summary>
        protected void QuickSearchEnterHandler(Dictionary<string, string> args)
        {
            if (IsValid)
            {
                SearchRequest request = new SearchRequest();
                request.LeastOneWordString = this.QuickSearchTextBox.Text;
                request.EntitySearchType = this.GetEntitySearchType();

                // Results start at page 1.
                Response.Redirect(UrlBuilder.GetSearchResultPageUrl(request, 1, false));
            }
        }

        /// <summary>
        /// Binds closed search type types Types to the drop down list.
        /// </summary>
        private void BindSearchType()
        {
            // Items are added only on the first request. Postbacks rely on the list keeping the
            // items it already has.
            if (!IsPostBack)
            {
                // "All" is stored as EntityType.All, which is also the fallback in
                // GetEntitySearchType.
                SearchTypeSelector.Items.Add(new ListItem(Config<UI>.Current.SearchTargetAll, ((int)EntityType.All).ToString()));
                SearchTypeSelector.Items.Add(new ListItem(Config<UI>.Current.SearchTargetProducts, ((int)EntityType.Product).ToString()));
                SearchTypeSelector.Items.Add(new ListItem(Config<UI>.Current.SearchTargetCategories, ((int)EntityType.Category).ToString()));
                SearchTypeSelector.Items.Add(new ListItem(Config<UI>.Current.SearchTargetContentPages, ((int)EntityType.ContentPage).ToString()));
            }
        }

        /// <summary>
        /// Gets search types for quick search.
        /// </summary>
        public EntityType GetEntitySearchType()
        {
            int typeValue;
            // Null or non-numeric selections fall back to All. For example, a selected value of
            // "abc" fails TryParse and returns EntityType.All.
            if ((SearchTypeSelector.SelectedValue != null) && (int.TryParse(SearchTypeSelector.SelectedValue, out typeValue)))
            {
                return ((EntityType)typeValue);
            }

            return EntityType.All;
        }

        protected void KeywordsValidatorValidate(object source, ServerValidateEventArgs args)
        {
            // Text made only of spaces, such as "   ", trims to empty and fails. Valid input
            // leaves args unchanged.
            if (this.QuickSearchTextBox.Text.Trim() == string.Empty)
            {
                args.IsValid = false;
                this.KeywordsValidator.ErrorMessage = Config<Messages>.Current.AdvancedSearchRequiredMessage;
            }
        }
    }
}
