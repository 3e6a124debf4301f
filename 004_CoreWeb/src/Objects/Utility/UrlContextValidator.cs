/*
 * Guards admin child-entity pages by checking that the URL context names the parent entity each
 * page depends on. When it does not, the page is sent to the admin default page. Each public
 * validator ties one child entity to the parent type it needs, and image pages accept either of
 * two parents. The permissions editor instead checks a module ID against the loaded module
 * collection and redirects to the permissions listing.
 */
using System.Web;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Static;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.Utility
{
    public static class UrlContextValidator
    {
        /// <summary>
        /// Only the presence of an ID for T in the context is checked, not whether such a record
        /// exists.
        /// </summary>
        private static void ValidateChildrenUrlContext<T>(IManagementController childrenPage) where T : class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
        {
            if (!UrlContextAssistant.GetParentIdFromUrlContext<T>(childrenPage.UrlContext).HasValue)
            {
                childrenPage.GoToPage(UrlBuilder.AdminDefaulPage);
            }
        }

        public static void ValidateImagesUrlContext(BaseEntityPage<ProductImage> imagesPage)
        {
            int? productID = UrlContextAssistant.GetParentIdFromUrlContext<Product>(imagesPage.UrlContext);
            int? productKitID = UrlContextAssistant.GetParentIdFromUrlContext<ProductKit>(imagesPage.UrlContext);

            // Either a product or a product kit parent is enough, so the page leaves only when
            // both IDs are absent.
            if (!productID.HasValue && !productKitID.HasValue)
            {
                imagesPage.GoToPage(UrlBuilder.AdminDefaulPage);
            }
        }

        public static void ValidateFilesUrlContext(BaseEntityPage<ProductFile> filesPage)
        {
            ValidateChildrenUrlContext<Product>(filesPage);
        }

        public static void ValidateAttributeValuesUrlContext(BaseEntityPage<AttributeValue> valuesPage)
        {
            ValidateChildrenUrlContext<Core.DBO.Entity.Attributes.Attribute>(valuesPage);
        }

        public static void ValidateOrderItemsUrlContext(BaseEntityPage<PaymentOrderItem> valuesPage)
        {
            ValidateChildrenUrlContext<PaymentOrder>(valuesPage);
        }

        public static void ValidateOfferUrlContext(BaseEntityPage<SubscriptionOffer> valuesPage)
        {
            ValidateChildrenUrlContext<Subscription>(valuesPage);
        }

        public static void ValidateDeliveryAddressUrlContext(BaseEntityPage<Address> addressPage)
        {
            ValidateChildrenUrlContext<Customer>(addressPage);
        }

        public static void ValidateSiteOptionsUrlContext(BaseEntityPage<SiteOption> siteOptionsPage)
        {
            ValidateChildrenUrlContext<Module>(siteOptionsPage);
        }

        public static void ValidatePermissionsEditorUrlContext(IEntityUrlBuilder urlBuilder, HttpContext context, int moduleID)
        {
            // An unknown module ID redirects to the permissions listing, built with no parent
            // context (null), through the response of the given HttpContext rather than through
            // the page.
            if (!ModulesCollection.Instance.ContainsKey(moduleID))
            {
                context.Response.Redirect(urlBuilder.GetClientListingUrl(typeof(Permissions), null));
            }
        }
    }
}
