/*
 * Renders a related-products block on a product page, or a list of products also bought with the
 * current basket contents. The parameterless DataBind loads the current product's related products
 * in random order and maps each one to its SecondProduct. BindAlsoBought gets its list from
 * ProductService instead. Both end in DataBind(List<Product>), which rebuilds the Items
 * placeholder as "Row" lists of RelatedProductItem controls. The title image and alt text start
 * from the see-also settings and switch to the also-bought settings only when that list is
 * non-empty; at PreRender the control hides itself if no row was built.
 */
namespace Core.Web.Controls.Products
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Core.DBO.Entity.Products;
    using Core.DBO.Service.Products;
    using Core.DBO.Static;
    using Core.Web.Constants.UI;
    using Core.Web.Objects.Presentation;
    using Core.Web.Objects.Shopping;
    using norteNia.BLL.Payment;
    using norteNia.Controls;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Orders;
    using System.Web.UI.WebControls;
    using Core.Web.Objects.Utility;
    using norteNia.Core.Utilities;
    using Core.Web.Constants;
    using Core.Web.Objects.Upload;
    using norteNia.DAL.Queries.Expressions;

    public class RelatedProductContainer : BaseControl
    {
        private const string relatedProductItemControlPath = "~/Controls/Products/RelatedProductItem.ascx";

        /// <summary>
        /// Key of the site option that switches the also-bought list on; read by
        /// IsAlsoBoughtProductsEnabled.
        /// </summary>
        private const int enableAlsoBoughtProductsOptionID = 4;

        protected PlaceHolder Items;

        /// <summary>
        /// Upper limit on the total number of products rendered across all rows, not per row.
        /// </summary>
        private int blocksCount = 4;

        /// <summary>
        /// Number of products per ul row; with the defaults of 4 and 5, at most one row of four
        /// items is built.
        /// </summary>
        private int rowSize = 5;

        private string titleImagePath = Config<UI>.Current.SeeAlsoImage;

        private string titleImageAlt = Config<UI>.Current.SeeAlsoTitle;

        #region Control properties

        public string TitleImagePath
        {
            get { return titleImagePath; }
            set { titleImagePath = value; }
        }

        public string TitleImageAlt
        {
            get { return titleImageAlt; }
            set { titleImageAlt = value; }
        }

        /// <summary>
        /// Null when the hosting page does not implement IProductPage, in which case the
        /// parameterless DataBind renders no items.
        /// </summary>
        protected Product CurrentProduct
        {
            get
            {
                Product product = null;
                IProductPage productPage = Page as IProductPage;
                if (productPage != null)
                {
                    product = productPage.CurrentProduct;
                }
                return product;
            }
        }
        
        /// <summary>
        /// Gets or sets the items count rendered in one important block.
        /// </summary>
        public int BlocksCount
        {
            get { return blocksCount; }
            set { blocksCount = value; }
        }

        public int RowSize
        {
            get { return rowSize; }
            set { rowSize = value; }
        }

        protected static bool IsAlsoBoughtProductsEnabled
        {
            get
            {
                // ContainsKey is checked first, so a missing option reads as disabled instead of
                // reaching the indexer.
                return SiteOptionsCollection.Instance.ContainsKey(enableAlsoBoughtProductsOptionID) && 
                      (SiteOptionsCollection.Instance[enableAlsoBoughtProductsOptionID]).EqualTo(SiteOptionValues.Enabled);
            }
        }

        #endregion

        #region Control methods

        public override void DataBind()
        {
            base.DataBind();

            if (CurrentProduct != null)
            {
                // Matches relations whose FirstProductID is the current product, in random order,
                // so the selection can differ per request when there are more related products
                // than BlocksCount.
                SelectQuery query = new SelectQuery
                {
                    Where = Expression.Equal("FirstProductID", CurrentProduct.ProductID),
                    Order = Order.Random()
                };
                List<RelatedProduct> relatedProducts = Factory<RelatedProduct>.Current.GetItems(query);
                DataBind(relatedProducts);
            }
        }

        /// <summary>
        /// Builds specified items.
        /// </summary>
        /// <param name="products">The products to be rendered.</param>
        public void DataBind(List<Product> products)
        {
            // Clearing first lets a later call replace the rows built by an earlier one.
            Items.Controls.Clear();
            
            // generic HTML control which should contain Row css style 
            HtmlGenericControl itemsContainer = null; 
            int itemsCount = 0;
            // Starting at rowSize makes the first rendered product open a new row.
            int rowItemsCount = rowSize;

            foreach (Product currentProduct in products)
            {
                // The count test comes first, so IsProductLive is no longer queried once
                // BlocksCount products are placed, and a product that is not live is skipped
                // without using a slot. Example: with BlocksCount 4, rowSize 2 and six products
                // where the second is not live, the rows hold products 1 and 3, then 4 and 5.
                if (itemsCount < BlocksCount && ProductService.Instance.IsProductLive(currentProduct.ProductID, AttributeValuesStorage.Instance.CustomerAttributeValues))
                {
                    // create new Row and add it to page
                    if (rowItemsCount == rowSize)
                    {
                        rowItemsCount = 0;
                        itemsContainer = new HtmlGenericControl("ul");
                        itemsContainer.Attributes["class"] = "Row";
                        Items.Controls.Add(itemsContainer);
                    }

                    // add item to row
                    AddItem(currentProduct, itemsContainer);
                    rowItemsCount++;
                    itemsCount++;
                }
            }
        }

        /// <summary>
        /// Maps each relation to its SecondProduct, keeping the query's order, and renders that
        /// list.
        /// </summary>
        public void DataBind(List<RelatedProduct> relatedProducts)
        {
            List<Product> productsToRender = new List<Product>();
            foreach (RelatedProduct product in relatedProducts)
            {
                productsToRender.Add(product.SecondProduct);
            }
            DataBind(productsToRender);
        }

        /// <summary>
        /// Adds the item to any Related Product control including basket items (so this method is public).
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="control">The control.</param>
        public void AddItem(Product product, HtmlGenericControl control)
        {
            // load control and cast it to abstract class
            RelatedProductItem item = LoadControl(relatedProductItemControlPath) as RelatedProductItem;
            // LoadControl's result is cast with as; if it is not a RelatedProductItem, nothing is
            // added to the row.
            if (item != null)
            {
                // bind control and add it as a RowItem
                item.Product = product;
                control.Controls.Add(item);
            }
        }

        /// <summary>
        /// Binds the list of products which are "Also Bought By customers" for products currently in basket.
        /// </summary>
        /// <returns>Returns true in case of success and false - otherwise.</returns>
        public bool BindAlsoBought()
        {
            bool success = false;
            // When the option is off, the method returns false without touching Items or the
            // title.
            if (IsAlsoBoughtProductsEnabled)
            {   
                List<int> productIDs = new List<int>();
                foreach (IOrderItem orderItem in BasketStorage.Instance.OrderItems)
                {
                    // Basket lines without a ProductID are left out of the lookup.
                    if (orderItem.ProductID != null)
                    {
                        productIDs.Add(orderItem.ProductID.Value);
                    }
                }
                List<Product> products = ProductService.Instance.GetAlsoBoughtProducts(productIDs, AttributeValuesStorage.Instance.CustomerAttributeValues);
                // Title and items change only for a non-empty result; otherwise Items keeps
                // whatever it already holds and false is returned.
                if (products != null && products.Count > 0)
                {
                    success = true;
                    TitleImagePath = Config<UI>.Current.AlsoBoughtImage;
                    TitleImageAlt = Config<UI>.Current.AlsoBoughtTitle;
                    DataBind(products);
                }
            }

            return success;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.PreRender"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // After a bind, Items holds one child per row, so the control is hidden exactly when
            // no live product was rendered.
            Visible = (Items.Controls.Count > 0);
        }

        #endregion
    }
}
