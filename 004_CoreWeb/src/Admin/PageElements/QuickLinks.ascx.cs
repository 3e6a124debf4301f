/*
 * Shows create-new shortcuts for categories, content pages, customers and products. The panel is
 * visible only when at least one of its items is visible. Each item decides its own visibility
 * during its OnInit, which ASP.NET runs before this control's OnLoad.
 */
using System;
using System.ComponentModel;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using norteNia.Controls;
using Core.Web.Constants.UI;
using norteNia.BLL.Web.UrlBuilding;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Customers;

namespace Core.Web.Admin.PageElements
{
    public class QuickLinks : System.Web.UI.UserControl
    {
        protected QuickLinksItem NewContentPageLink;
        protected QuickLinksItem NewCustomerManagementLink;
        protected QuickLinksItem NewProductManagementLink;
        protected QuickLinksItem NewCategoryManagementLink;

        protected override void OnLoad(EventArgs e)
        {
            // Item visibility is already settled here, because the children ran their Init earlier
            // in the page lifecycle.
            Visible = NewCategoryManagementLink.Visible || 
                NewContentPageLink.Visible || 
                NewCustomerManagementLink.Visible || 
                NewProductManagementLink.Visible;

            if (Visible)
            {
                // URLs and captions are filled only when the panel is shown. Each URL asks the
                // admin builder for the "new" page of one entity type.
                IEntityUrlBuilder urlBuilder = Global.AdminUrlFactory.CreateBuilder();
                NewCategoryManagementLink.Url = urlBuilder.GetClientNewUrl(typeof(Category), null);
                NewContentPageLink.Url = urlBuilder.GetClientNewUrl(typeof(ContentPage), null);
                NewCustomerManagementLink.Url = urlBuilder.GetClientNewUrl(typeof(Customer), null);
                NewProductManagementLink.Url = urlBuilder.GetClientNewUrl(typeof(Product), null);

                NewContentPageLink.Text = UI.Current.CreateNewPage;
                NewCustomerManagementLink.Text = UI.Current.CreateNewCustomer;
                NewProductManagementLink.Text = UI.Current.CreateNewProduct;
                NewCategoryManagementLink.Text = UI.Current.CreateNewCategory;
            }

            // Called after the links are set, so Load handlers of this control see the final URLs
            // and text.
            base.OnLoad(e);
        }
    }
}
