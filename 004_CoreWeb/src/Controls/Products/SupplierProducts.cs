/*
 * Restricts an embedded products listing to the products of the supplier given by the hosting
 * page, and fails page init when there is no supplier.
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
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Presentation;
    using Core.Web.Objects.Shopping;
    using norteNia.Controls.Renderers;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Logging;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Orders;

    public class SupplierProducts : FrontControl
    {
        protected DefaultProductsListing ProductsControl;

        protected Supplier CurrentSupplier
        {
            get 
            {
                // Null when the page does not implement ISupplierPage or has no current supplier.
                ISupplierPage page = Page as ISupplierPage;
                if (page != null)
                {
                    return page.CurrentSupplier;
                }

                return null;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Init ends with a CustomException here, so the listing is never configured without a
            // supplier.
            if (CurrentSupplier == null)
            {
                throw new CustomException("Supplier is undefined.");
            }

            // The listing's category is cleared before the supplier condition becomes its filter.
            ProductsControl.CurrentCategory = null;

            ProductsControl.FilterExpression = SupplierService.Instance.BuildSupplierProductsCondition(CurrentSupplier.SupplierID);
        }
    }
}
