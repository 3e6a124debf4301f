namespace Core.Web.Controls.Layout
{
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    using norteNia.BLL.Controls;
    using norteNia.Core.Utilities;
    using Objects.Controls;
    using Objects.Web;

    /// <summary>
    /// Provides a control to display breadcrumbs links.
    /// </summary>
    public partial class BreadCrumbs : FrontControl
    {
        /// <summary>
        /// The link template.
        /// </summary>
        private const string linkTemplate = "<a href=\"{0}\" class=\"Parent\">{1}</a>";

        /// <summary>
        /// The no link template.
        /// </summary>
        private const string noLinkTemplate = "<span class=\"Parent NoLink\">{0}</span>";

        /// <summary>
        /// The items count.
        /// </summary>
        private int itemsCount;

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
            // Pages that do not implement IBreadCrumbsPage give null, which hides the control.
            var source = GetPath();

            this.Visible = source != null && source.Count > 0;
            if (this.Visible)
            {
                // Needed by GetItem to spot the last crumb while the repeater renders.
                itemsCount = source.Count;
                Items.DataSource = source;
                base.DataBind();
            }
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <returns>
        /// The path.
        /// </returns>
        protected List<BreadCrumbsItem> GetPath()
        {
            var page = Page as IBreadCrumbsPage;
            if (page != null)
            {
                return page.Path;
            }

            return null;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// The HTML for the specified item.
        /// </returns>
        protected string GetItem(BreadCrumbsItem item, int index)
        {
            // The title is formatted once and used in all three outputs.
            var title = TextUtility.FormatText(item.Title);

            // The last crumb is the current page, so it is plain text with no link and no wrapping
            // span.
            if (index == itemsCount - 1)
            {
                return title;
            }

            // Earlier crumbs with no URL are still wrapped in a span so they keep the Parent
            // styling.
            if (string.IsNullOrEmpty(item.Url))
            {
                return string.Format(noLinkTemplate, title);
            }

            // The URL goes into the href attribute unchanged.
            return string.Format(linkTemplate, item.Url, title);
        }

        #endregion
    }
}
