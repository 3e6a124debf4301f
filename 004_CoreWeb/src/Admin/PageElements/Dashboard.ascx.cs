/*
 * Fills in the dashboard tiles' links: five tiles get admin listing URLs for their entity types,
 * and the front-end tile gets the site home URL.
 */
using System;

using norteNia.DAL.BusinessObjects;
using norteNia.Controls;

using Core.DBO.Service;
using Core.DBO.Static;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Orders;

using Core.DBO.Entity.Customers;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity;
using Core.DBO.Entity.Content;

namespace Core.Web.Admin.PageElements
{
    public class Dashboard : BaseControl
    {
        protected DashboardItem ContentPageModule;
        protected DashboardItem CustomersManagementModule;
        protected DashboardItem CategoryManagementModule;
        protected DashboardItem ProductManagementModule;
        protected DashboardItem OrderManagementModule;
        protected DashboardItem FrontEndModule;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In ASP.NET a parent's Load runs before its children's Load, so the URLs are set
            // before each DashboardItem runs its own OnLoad.
            InitializeItemsUrl();
        }

        private void InitializeItemsUrl()
        {
            // A single builder serves all five listing URLs, each built with a null second
            // argument.
            var urlBuilder = Global.AdminUrlFactory.CreateBuilder();

            ContentPageModule.Url = urlBuilder.GetClientListingUrl(typeof(ContentPage), null);
            CustomersManagementModule.Url = urlBuilder.GetClientListingUrl(typeof(Customer), null);
            ProductManagementModule.Url = urlBuilder.GetClientListingUrl(typeof(Product), null);
            CategoryManagementModule.Url = urlBuilder.GetClientListingUrl(typeof(Category), null);
            OrderManagementModule.Url = urlBuilder.GetClientListingUrl(typeof(PaymentOrder), null);
            FrontEndModule.Url = UrlBuilder.Home;
        }
    }
}
