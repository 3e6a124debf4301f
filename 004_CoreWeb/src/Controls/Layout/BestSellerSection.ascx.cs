namespace Core.Web.Controls.Layout
{
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    using Constants;
    using DBO.Entity.Products;
    using DBO.Service.Products;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.Queries.Expressions;
    using Objects.Controls;
    using Objects.Shopping;
    using Objects.Utility;
    using Product = DBO.Entity.Products.Product;

    /// <summary>
    /// Provides a control to display best seller products.
    /// </summary>
    public partial class BestSellerSection : FrontControl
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
            // Best sellers follow the same attribute selection as the filter control; null applies
            // no attribute filter.
            var products = ProductService.Instance.GetBestSellerProducts(
                Config<Constants>.Current.BestSellerMaxCount,
                GetRequiredColumns(),
                AttributeValuesStorage.Instance.CustomerAttributeValues);

            // Hidden when the query gives null or no products, and the repeater is not bound then.
            this.Visible = products != null && products.Count > 0;
            if (this.Visible && products != null)
            {
                // Stored before binding because GetClass reads it while the repeater renders
                // items.
                itemsCount = products.Count;
                Items.DataSource = products;
                base.DataBind();
            }
        }

        /// <summary>
        /// Gets the required columns for fetching information about products.
        /// </summary>
        /// <returns>The required columns.</returns>
        private ICollection<IColumn>GetRequiredColumns()
        {
            // Only the title and URL are fetched; templates that read other product fields get
            // nothing for them.
            return new IColumn[]
                       {
                           new PropertyColumn("Title"), 
                           new PropertyColumn("Url")
                       };
        }

        /// <summary>
        /// Gets the HTML class of the specified product.
        /// </summary>
        /// <param name="index">The index oh hte product in list.</param>
        /// <returns>The CSS class for the specified product.</returns>
        protected string GetClass(int index)
        {
            var cssClass = string.Empty;
            // A single product gets only the first class, because the index 0 test runs first.
            if (index == 0)
            {
                cssClass = Config<CssConstants>.Current.FirstClass;
            }
            else if (index == itemsCount - 1)
            {
                cssClass = Config<CssConstants>.Current.LastClass;
            }

            return cssClass;
        }

        /// <summary>
        /// Gets the URL for the specified product.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>The URL for details page for the specified product.</returns>
        protected string GetUrl(Product product)
        {
            var url = string.Empty;
            // A null product gives an empty URL, not an exception.
            if (product != null)
            {
                url = UrlBuilder.GetProductDetailsUrl(product);
            }

            return url;
        }
        #endregion
    }
}
