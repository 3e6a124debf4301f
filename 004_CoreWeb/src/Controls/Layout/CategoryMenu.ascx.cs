namespace Core.Web.Controls.Layout
{
    using System.Text;
    using System.Web.UI.WebControls;

    using Constants;
    using DBO.Entity.Categories;
    using norteNia.Core.Config.Constants;
    using Objects.Controls;
    using Objects.Presentation;
    using Objects.Web;

    /// <summary>
    /// Provides a menu for displaying root categories.
    /// </summary>
    public partial class CategoryMenu : FrontControl
    {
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
        #region Properties

        /// <summary>
        /// Gets the current category.
        /// </summary>
        protected Category CurrentCategory
        {
            get
            {
                var pageWithCategorySupport = Page as ICategoryPage;
                if (pageWithCategorySupport != null)
                {
                    return pageWithCategorySupport.CurrentCategory;
                }

                return null;
            }
        }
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
            var categories = CategoryStorage.Instance.GetRootCategories(true);
            this.Visible = categories != null && categories.Count > 0;
            if (this.Visible)
            {
                itemsCount = categories.Count;
                Items.DataSource = categories;
            }

            base.DataBind();
        }

        /// <summary>
        /// Gets the CSS class.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// The CSS class for the specified item.
        /// </returns>
        protected string GetCssClass(Category item, int index)
        {
            var cssClass = new StringBuilder();
            if (index == 0)
            {
                cssClass.Append(Config<CssConstants>.Current.FirstClass);
            }

            if (index == itemsCount - 1)
            {
                if (cssClass.Length > 0)
                {
                    cssClass.Append(" ");
                }

                cssClass.Append(Config<CssConstants>.Current.LastClass);
            }

            if (item.Equals(CurrentCategory))
            {
                if (cssClass.Length > 0)
                {
                    cssClass.Append(" ");
                }

                cssClass.Append(Config<CssConstants>.Current.CurrentClass);
            }

            return cssClass.ToString();
        }
        #endregion
    }
}
