/*
 * Guards admin child-entity pages by checking that the parent entity they depend on is the current
 * item in Global.EntityStorage. When it is not, the page is sent to the parent viewer URL through
 * GoToPage. Some checks add a second rule: file pages need a digital product, and site option
 * pages need a module with features. The permissions editor check uses a passed storage and
 * HttpContext instead, and redirects to the Permissions listing.
 */
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Security;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.DAL.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Web;

namespace Core.Web.Objects.Utility
{
	public static class EntityStorageValidator
	{
		/// <summary>
		/// This shared step returns T's current stored item so callers can test it further. The
		/// redirect target comes from the page's URL context and URL builder.
		/// </summary>
		private static T ValidateChildrenEntityStorage<T>(IManagementController childrenPage)
			where T : class, IBusinessObject, new()
		{
			T parentEntity = Global.EntityStorage.GetBean<T>().CurrentItem;
			if (parentEntity == null)
			{
				childrenPage.GoToPage(UrlContextAssistant.GetParentViewerUrl(childrenPage.UrlContext, childrenPage.UrlBuilder));
			}
			return parentEntity;
		}

		public static void ValidateImagesEntityStorage(BaseEntityPage<ProductImage> imagesPage)
		{
			// Image trails can have either a Product or a ProductKit as their parent; the nearest
			// parent in the address tells which one is checked.
			List<KeyValuePair<Type, int>> parents = imagesPage.UrlContext.ParentEntityIDs;
			// A null or empty parent list falls through to the Product check.
			if (parents != null && parents.Count > 0 && parents[parents.Count - 1].Key == typeof(ProductKit))
			{
				ValidateChildrenEntityStorage<ProductKit>(imagesPage);
			}
			else
			{
				ValidateChildrenEntityStorage<Product>(imagesPage);
			}
		}

		public static void ValidateFilesEntityStorage(BaseEntityPage<ProductFile> filesPage)
		{
			Product product = ValidateChildrenEntityStorage<Product>(filesPage);
			// Only digital products pass; any other product sends the page back to the product
			// viewer.
			if (!product.IsDigital)
			{
				filesPage.GoToPage(UrlContextAssistant.GetParentViewerUrl(filesPage.UrlContext, filesPage.UrlBuilder));
			}
		}

		public static void ValidateAttributeValuesEntityStorage(BaseEntityPage<AttributeValue> valuesPage)
		{
			ValidateChildrenEntityStorage<Core.DBO.Entity.Attributes.Attribute>(valuesPage);
		}

		public static void ValidateOrderItemsEntityStorage(BaseEntityPage<PaymentOrderItem> orderItemsPage)
		{
			ValidateChildrenEntityStorage<PaymentOrder>(orderItemsPage);
		}

		public static void ValidateOfferEntityStorage(BaseEntityPage<SubscriptionOffer> offersPage)
		{
			ValidateChildrenEntityStorage<Subscription>(offersPage);
		}

		public static void ValidateDeliveryAddressEntityStorage(BaseEntityPage<Address> addressPage)
		{
			ValidateChildrenEntityStorage<Customer>(addressPage);
		}

		public static void ValidateSiteOptionsEntityStorage(BaseEntityPage<SiteOption> siteOptionsPage)
		{
			Module module = ValidateChildrenEntityStorage<Module>(siteOptionsPage);
			// A module for which ModuleHasFeatures is false sends the page back to the module
			// viewer.
			if (!ModuleService.Instance.ModuleHasFeatures(module))
			{
				siteOptionsPage.GoToPage(UrlContextAssistant.GetParentViewerUrl(siteOptionsPage.UrlContext, siteOptionsPage.UrlBuilder));
			}
		}

		public static void ValidatePermissionsEditorEntityStorage(IEntityUrlBuilder urlBuilder, HttpContext context, IEntityStorage storage)
		{
			if (storage.GetBean<Module>().CurrentItem == null)
			{
				// With no current Module, the response redirects to the Permissions listing with
				// no parent IDs.
				context.Response.Redirect(urlBuilder.GetClientListingUrl(typeof(Core.DBO.Entity.Security.Permissions), null));
			}
		}
	}
}
