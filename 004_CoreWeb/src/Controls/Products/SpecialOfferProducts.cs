/*
 * Configures a products listing to show special-offer products in random order, rendered by
 * SpecialOfferProductRenderer. During init it sets the item limit from configuration and a filter
 * built from the customer's attribute values.
 */
namespace Core.Web.Controls.Products
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Core.DBO.Entity.Categories;
    using Core.DBO.Entity.Products;
    using Core.DBO.Service.Categories;
    using Core.DBO.Service.Products;
    using Core.DBO.Service.Suppliers;
    using Core.Web.Constants;
    using Core.Web.Controls.Products.Renderers;
    using Core.Web.Objects.Presentation;
    using Core.Web.Objects.Shopping;
    using norteNia.Controls.Renderers;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Logging;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Orders;

    public class SpecialOfferProducts : ProductsListingControl
    {
        /// <summary>
        /// A single renderer instance is shared by every instance of this control.
        /// </summary>
        private static readonly IProductListingRenderer defaultRenderer = new SpecialOfferProductRenderer();

        public override IControlRenderer DefaultRenderer
        {
            get { return defaultRenderer; }
        }
        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Set after base.OnInit, so these values replace any the base class assigns during its
            // own init.
            MaxItemsCount = Config<Constants>.Current.SpecialOfferProductsPerPageCount;
            FilterExpression = ProductService.Instance.BuildSpecialOfferProductCondition(
                AttributeValuesStorage.Instance.CustomerAttributeValues);
            Order = norteNia.DAL.Queries.Orders.Order.Random();
        }        
    }
}
