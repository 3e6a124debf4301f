namespace Core.Web.Controls.Layout
{
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using Constants.UI;
    using norteNia.BLL.Utilities;
    using norteNia.Core.Config.Constants;
    using Objects.Web;
    using Objects.Utility;
    using Web.Objects.Controls;
    using Objects.Shopping;

    /// <summary>
    /// Provides a control to display hot navigation links.
    /// </summary>
    public partial class HotNavigation : UserControl
    {
        /// <summary>
        /// Added after an entry's own class when that entry points to the current page.
        /// </summary>
        private const string activeCssClass = "Current";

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
            // The Home, Map and Contact classes are fixed names, so the styles have to use these
            // same names.
            var entries = new List<MenuEntry>
                              {
                                  new MenuEntry 
                                      { 
                                          CssClass = "Home", 
                                          Title = Config<MetaDataConfig>.Current.HomeTitle,
                                          Url = UrlBuilder.Home 
                                      },
                                  new MenuEntry 
                                      { 
                                          CssClass = "Map", 
                                          Title = Config<MetaDataConfig>.Current.SitemapTitle,
                                          Url = UrlBuilder.SiteMap 
                                      },
                                  new MenuEntry
                                      {
                                          Url = UrlBuilder.ContactUs,
                                          Title = Config<MetaDataConfig>.Current.ContactUsTitle,
                                          CssClass = "Contact"
                                      }
                                      
                              };

            Items.DataSource = entries;
            base.DataBind();
        }

        /// <summary>
        /// Gets the CSS class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The CSS class.</returns>
        protected string GetCssClass(MenuEntry item)
        {
            if (RequestParamParser.IsCurrent(item.Url))
            {
                // Example: Home on the home page gives "Home Current".
                return string.Format("{0} {1}", item.CssClass, activeCssClass);
            }

            return item.CssClass;
        }
        #endregion
    }
}
