namespace Core.Web.Controls.Layout
{
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    using Constants;
    using norteNia.BLL.Utilities;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Utilities;
    using Objects.Controls;
    using Objects.Web;

    /// <summary>
    /// Provides a control to display items of the footer menu.
    /// </summary>
    public partial class FooterMenu : FrontControl
    {
        /// <summary>
        /// The link template.
        /// </summary>
        private const string linkTemplate = "<a href=\"{0}\">{1}</a>";

        #region Auto-generated fields

        /// <summary>
        /// The items.
        /// </summary>
        protected Repeater Items;

        #endregion

        #region Control Flow
        /// <summary>
        /// The event handler for the Load event. Is used to setup the actual values into control.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            DataBind();
        }
        #endregion

        #region Data Binding
        /// <summary>
        /// Binds data from the data source to the control.
        /// </summary>
        public override void DataBind()
        {
            var menuEntries = new List<MenuEntry>();

            // The order here is the display order in the footer.
            menuEntries.Add(MenuEntry.Home);
            menuEntries.Add(MenuEntry.About);
            menuEntries.Add(MenuEntry.DeliveryAndReturns);
            menuEntries.Add(MenuEntry.TermsAndConditions);
            menuEntries.Add(MenuEntry.SiteSecurity);
            menuEntries.Add(MenuEntry.PartnerLinks);
            menuEntries.Add(MenuEntry.Sitemap);
            menuEntries.Add(MenuEntry.Contact);

            this.Items.DataSource = menuEntries;

            base.DataBind();
        }

        /// <summary>
        /// Gets the CSS class of the specified menu item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The CSS class for the specified menu item.</returns>
        protected string GetCssClass(MenuEntry item)
        {
            // The entry for the current page gets the current class.
            if (RequestParamParser.IsCurrent(item.Url))
            {
                return Config<CssConstants>.Current.CurrentClass;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the HTML of the specified menu item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The HTML for the specified menu item.</returns>
        protected string GetItem(MenuEntry item)
        {
            // The current page shows as plain text, with no link to itself.
            if (RequestParamParser.IsCurrent(item.Url))
            {
                return TextUtility.FormatText(item.Title);
            }

            // The title is formatted but the URL goes into the href attribute unchanged.
            return string.Format(linkTemplate, item.Url, TextUtility.FormatText(item.Title));
        }
        #endregion
    }
}
