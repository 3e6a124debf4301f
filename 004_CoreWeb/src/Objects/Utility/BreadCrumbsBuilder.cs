/*
 * Builds the ordered lists of BreadCrumbsItem trails shown on admin entity pages. Every public
 * builder starts with the admin default page crumb. It then adds listing, viewer, new or editor
 * crumbs, whose titles come from EntityTitleAssistant and the UI config templates and whose URLs
 * come from the supplied IEntityUrlBuilder. Parent-child trails (images, files, attribute values,
 * order items, offers, addresses, site options) read the parent's current item from
 * Global.EntityStorage. That storage must be filled before these builders run, or the parent
 * viewer crumb throws. BuildChildrenBreadCrumbs picks the last crumb from the page type in the
 * IUrlContext.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using System.Web;
using Core.Web.Objects.EntityTitles;
using Core.DBO.Static;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Core.DBO.Entity.SiteOptions;
using norteNia.BLL.Security;
using norteNia.Core.Utilities;
using Core.DBO.Entity.Customers;
using norteNia.BLL.Web;

namespace Core.Web.Objects.Utility
{
  /// <summary>
  /// Holds no state; each call builds a new list that the caller owns and may extend.
  /// </summary>
  public static class BreadCrumbsBuilder
  {
    /// <summary>
    /// A typed null meaning "no parent IDs", so listing URLs are built without parent scope. A bare
    /// null passed to BuildEntityListingBreadCrumb would not compile, because it matches both the
    /// IUrlContext overload and the parent-ID overload; this constant picks the parent-ID one.
    /// </summary>
    private const IEnumerable<KeyValuePair<Type, int>> noParents = null;
    /// <summary>
    /// Returns a three-crumb prefix for a parent type T: the admin page, T's unscoped listing, and
    /// the viewer of T's current item in entity storage. It throws through
    /// BuildParentEntityViewerBreadCrumb when no such item is stored. The list is new on each call,
    /// so callers can append child crumbs to it.
    /// </summary>
    private static List<BreadCrumbsItem> BuildParentBreadCrumbs<T>(IEntityUrlBuilder urlBuilder)
      where T : class, IBusinessObject, new()
    {
      return new List<BreadCrumbsItem> 
      { 
        BuildAdminDefaultPageBreadCrumb(), 
        BuildEntityListingBreadCrumb<T>(urlBuilder, noParents), 
        BuildParentEntityViewerBreadCrumb<T>(urlBuilder, null) 
      };
    }

    /// <summary>
    /// This overload scopes the listing URL by the parent IDs carried in the URL context.
    /// urlContext must not be null, since its property is read here.
    /// </summary>
    private static BreadCrumbsItem BuildEntityListingBreadCrumb<T>(IEntityUrlBuilder urlBuilder, IUrlContext urlContext) where T : class, IBusinessObject, new()
    {
      return BuildEntityListingBreadCrumb<T>(urlBuilder, urlContext.ParentEntityIDs);
    }

    private static BreadCrumbsItem BuildEntityListingBreadCrumb<T>(IEntityUrlBuilder urlBuilder, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
      where T : class, IBusinessObject, new()
    {
      // The title is T's plural entity title with the first letter capitalized, so a plural of
      // "products" becomes "Products". The URL is T's client listing URL, limited to the given
      // parents when any are passed.
      string bcTitle = EntityTitleAssistant.Instance.GetFullEntityTitle(typeof(T)).Plural;
      bcTitle = TextUtility.CapitalizeFirstLetter(bcTitle);
      string bcUrl = urlBuilder.GetClientListingUrl(typeof(T), parentEntityIDs);
      return new BreadCrumbsItem(bcTitle, bcUrl);
    }

    private static BreadCrumbsItem BuildParentEntityViewerBreadCrumb<T>(IEntityUrlBuilder urlBuilder, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
      where T : class, IBusinessObject, new()
    {
      // Reads the item the current request placed in storage for T, so the crumb describes that
      // instance rather than one looked up by ID.
      T parent = Global.EntityStorage.GetBean<T>().CurrentItem;
      if (parent == null)
      {
        // Fails fast instead of producing a crumb with no target, because a viewer URL needs a
        // key.
        throw new InvalidOperationException(string.Format(
          "Global entity storage does not contain entity of type {0}, when building viewer bread crumb for this entity.", typeof(T)));
      }
      // A stored but unsaved entity can have a null key, and that case is rejected too.
      int? parentID = parent.PrimaryKeyValue;
      if (parentID == null)
      {
        throw new InvalidOperationException(string.Format(
          "Entity of type {0} should have an id when building breadcrumbs viewer bread crumb for this entity.", typeof(T)));
      }
      string parentUrl = urlBuilder.GetClientViewerUrl(typeof(T), parentID.Value, parentEntityIDs);
      // The crumb title is the entity's ToString text with its first letter capitalized.
      return new BreadCrumbsItem(TextUtility.CapitalizeFirstLetter(parent.ToString()), parentUrl);
    }
    
    /// <summary>
    /// The new, editor and viewer crumbs differ only in which UI config template formats their
    /// title.
    /// </summary>
    private static BreadCrumbsItem BuildNewEntityBreadCrumb<T>(IEntityUrlBuilder urlBuilder, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
    {
      return BuildTemplateBreadCrumb<T>(urlBuilder, parentEntityIDs, Config<Core.Web.Constants.UI.UI>.Current.NewEntityBreadCrumbsTemplate);
    }

    private static BreadCrumbsItem BuildEntityEditorBreadCrumb<T>(IEntityUrlBuilder urlBuilder, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
    {
      return BuildTemplateBreadCrumb<T>(urlBuilder, parentEntityIDs, Config<Core.Web.Constants.UI.UI>.Current.EditEntityBreadCrumbsTemplate);
    }

    private static BreadCrumbsItem BuildEntityViewerBreadCrumb<T>(IEntityUrlBuilder urlBuilder, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs)
    {
      return BuildTemplateBreadCrumb<T>(urlBuilder, parentEntityIDs, Config<Core.Web.Constants.UI.UI>.Current.ViewEntityBreadCrumbsTemplate);
    }

    private static BreadCrumbsItem BuildTemplateBreadCrumb<T>(IEntityUrlBuilder urlBuilder, IEnumerable<KeyValuePair<Type, int>> parentEntityIDs, string template)
    {
      Type entityType = typeof(T);
      string entityName = EntityTitleAssistant.Instance.GetFullEntityTitle(entityType).Singular;
      // The template is a composite format string whose {0} receives the singular entity title, so
      // "New {0}" with "product" gives "New product". A template with a higher placeholder index
      // makes string.Format throw FormatException.
      string breadCrumbTitle = string.Format(template, entityName);
      string breadCrumbUrl = urlBuilder.GetClientNewUrl(typeof(T), parentEntityIDs);
      return new BreadCrumbsItem(breadCrumbTitle, breadCrumbUrl);
    }

    private static BreadCrumbsItem BuildAdminDefaultPageBreadCrumb()
    {
      // This is the first crumb of every trail: the title of the module fetched with ID 1, linked
      // to the fixed admin default page URL.
      IModule adminModule = SecurityController.ModuleService.GetModule(1);
      return new BreadCrumbsItem(adminModule.Title, UrlBuilder.AdminDefaulPage);
    }

    /// <summary>
    /// P is the parent type and C the child. On a Listing page the trail ends at C's listing,
    /// giving four crumbs. For New and Viewer pages a fifth crumb for that page is added, and every
    /// other page type is treated as an editor. C's listing and page crumbs are scoped by the
    /// context's parent IDs, while the parent prefix is not.
    /// </summary>
    private static List<BreadCrumbsItem> BuildChildrenBreadCrumbs<P, C>(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
      where P : class, IBusinessObject, new()
      where C : class, IBusinessObject, new()
    {
      List<BreadCrumbsItem> breadCrumbs = BuildParentBreadCrumbs<P>(urlBuilder);
      breadCrumbs.Add(BuildEntityListingBreadCrumb<C>(urlBuilder, urlContext));
      if (urlContext.PageType == PageType.Listing)
      {
        return breadCrumbs;
      }
      BreadCrumbsItem childEntityBreadCrumb = null;
      if (urlContext.PageType == PageType.New)
      {
        childEntityBreadCrumb = BuildNewEntityBreadCrumb<C>(urlBuilder, urlContext.ParentEntityIDs);
      }
      else if (urlContext.PageType == PageType.Viewer)
      {
        childEntityBreadCrumb = BuildEntityViewerBreadCrumb<C>(urlBuilder, urlContext.ParentEntityIDs);
      }
      else
      {
        childEntityBreadCrumb = BuildEntityEditorBreadCrumb<C>(urlBuilder, urlContext.ParentEntityIDs);
      }
      breadCrumbs.Add(childEntityBreadCrumb);
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildDefaultListingBreadCrumbs<T>(IEntityUrlBuilder urlBuilder, IUrlContext urlContext, Core.DBO.Static.Modules module)
      where T : class, IBusinessObject, new()
    {
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem> 
      { 
        BuildAdminDefaultPageBreadCrumb(), 
        BuildEntityListingBreadCrumb<T>(urlBuilder, urlContext) 
      };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildDefaultViewerBreadCrumbs<T>(IEntityUrlBuilder urlBuilder, IUrlContext urlContext, Core.DBO.Static.Modules module)
      where T : class, IBusinessObject, new()
    {
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem> 
      { 
        BuildAdminDefaultPageBreadCrumb(), 
        BuildEntityListingBreadCrumb<T>(urlBuilder, urlContext),
        BuildEntityViewerBreadCrumb<T>(urlBuilder, urlContext.ParentEntityIDs) 
      };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildDefaultEditorBreadCrumbs<T>(IEntityUrlBuilder urlBuilder, IUrlContext urlContext, Core.DBO.Static.Modules module)
      where T : class, IBusinessObject, new()
    {
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem> 
      { 
        BuildAdminDefaultPageBreadCrumb(), 
        BuildEntityListingBreadCrumb<T>(urlBuilder, urlContext), 
        BuildEntityEditorBreadCrumb<T>(urlBuilder, urlContext.ParentEntityIDs) 
      };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildDefaultNewItemBreadCrumbs<T>(IEntityUrlBuilder urlBuilder, IUrlContext urlContext, Core.DBO.Static.Modules module)
      where T : class, IBusinessObject, new()
    {
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem> 
      { 
        BuildAdminDefaultPageBreadCrumb(), 
        BuildEntityListingBreadCrumb<T>(urlBuilder, urlContext), 
        BuildNewEntityBreadCrumb<T>(urlBuilder, urlContext.ParentEntityIDs) 
      };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildImageBreadCrumbs(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
    {
      List<BreadCrumbsItem> breadCrumbs;
      // A stored ProductKit makes the kit the parent. Otherwise images are treated as children of
      // the current Product, which must then be in storage.
      var productKit = Global.EntityStorage.GetBean<ProductKit>().CurrentItem;
      if (productKit != null)
      {
        breadCrumbs = BuildChildrenBreadCrumbs<ProductKit, ProductImage>(urlBuilder, urlContext);
      }
      else
      {
        breadCrumbs = BuildChildrenBreadCrumbs<Product, ProductImage>(urlBuilder, urlContext);
      }
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildFileBreadCrumbs(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
    {
      return BuildChildrenBreadCrumbs<Product, ProductFile>(urlBuilder, urlContext);
    }

    public static List<BreadCrumbsItem> BuildAttributeValueBreadCrumbs(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
    {
      return BuildChildrenBreadCrumbs<Core.DBO.Entity.Attributes.Attribute, AttributeValue>(urlBuilder, urlContext);
    }

    public static List<BreadCrumbsItem> BuildOrderItemBreadCrumbs(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
    {
      // Unlike BuildChildrenBreadCrumbs, no order-item listing crumb follows the order's prefix,
      // so the trail has four crumbs. Page types other than New and Viewer get the editor crumb.
      List<BreadCrumbsItem> breadCrumbs = BuildParentBreadCrumbs<PaymentOrder>(urlBuilder);
      BreadCrumbsItem childEntityBreadCrumb = null;
      if (urlContext.PageType == PageType.New)
      {
        childEntityBreadCrumb = BuildNewEntityBreadCrumb<PaymentOrderItem>(urlBuilder, urlContext.ParentEntityIDs);
      }
      else if (urlContext.PageType == PageType.Viewer)
      {
        childEntityBreadCrumb = BuildEntityViewerBreadCrumb<PaymentOrderItem>(urlBuilder, urlContext.ParentEntityIDs);
      }
      else
      {
        childEntityBreadCrumb = BuildEntityEditorBreadCrumb<PaymentOrderItem>(urlBuilder, urlContext.ParentEntityIDs);
      }
      breadCrumbs.Add(childEntityBreadCrumb);
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildOfferBreadCrumbs(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
    {
      return BuildChildrenBreadCrumbs<Subscription, SubscriptionOffer>(urlBuilder, urlContext);
    }

    public static List<BreadCrumbsItem> BuildBreadCrumbs(Core.DBO.Static.Modules module)
    {
      // The enum value is used directly as the module ID. The second crumb links to that module's
      // own redirect URL, an application-relative "~/..." address made absolute for the link.
      IModule moduleEntity = SecurityController.ModuleService.GetModule((int)module);
      // Yields two crumbs: the admin page, then the module itself.
      List<BreadCrumbsItem> breadCrumbs = 
        new List<BreadCrumbsItem> 
        { 
          BuildAdminDefaultPageBreadCrumb(), 
          new BreadCrumbsItem(moduleEntity.Title, VirtualPathUtility.ToAbsolute(moduleEntity.RedirectUrl)) 
        };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildDeliveryAddressBreadCrumbs(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
    {
      return BuildChildrenBreadCrumbs<Customer, Address>(urlBuilder, urlContext);
    }

    public static List<BreadCrumbsItem> BuildSiteOptionsBreadCrumbs(IEntityUrlBuilder urlBuilder, IUrlContext urlContext)
    {
      return BuildChildrenBreadCrumbs<Module, SiteOption>(urlBuilder, urlContext);
    }

    public static List<BreadCrumbsItem> BuildRolePermissionsBreadCrumbs(IEntityUrlBuilder urlBuilder, int moduleID)
    {
      // Three crumbs: the admin page, the unscoped Permissions listing, and a config-titled crumb
      // linking to the role permissions editor for moduleID.
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem>
      {
        BuildAdminDefaultPageBreadCrumb(),
        BuildEntityListingBreadCrumb<Permissions>(urlBuilder, noParents),
        new BreadCrumbsItem (Config<Core.Web.Constants.UI.UI>.Current.EditRolePermissionsBreadCrumb, UrlBuilder.GetRolePermissionsEditorUrl(moduleID))
      };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildAccountPermissionsBreadCrumbs(IEntityUrlBuilder urlBuilder, int moduleID)
    {
      // Same shape as the role trail, but the last crumb targets the account permissions editor
      // for moduleID.
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem>
      {
        BuildAdminDefaultPageBreadCrumb(),
        BuildEntityListingBreadCrumb<Permissions>(urlBuilder, noParents),
        new BreadCrumbsItem (Config<Core.Web.Constants.UI.UI>.Current.EditAccountPermissionsBreadCrumb, UrlBuilder.GetAccountPermissionsEditorUrl(moduleID))
      };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildProfileBreadCrumbs()
    {
      // Two crumbs: the admin page, and the administrator profile page with a config title.
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem>
      {
        BuildAdminDefaultPageBreadCrumb(),
        new BreadCrumbsItem (Config<Core.Web.Constants.UI.UI>.Current.EditProfileBreadCrumb, UrlBuilder.AdministratorProfile)
      };
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildAddImagesFromLibraryBreadCrumbs(IEntityUrlBuilder urlBuilder)
    {
      // Prefers the current ProductKit and falls back to the current Product; each must be in
      // storage with a non-null ID. When neither qualifies, the returned list is empty.
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem>();
      // Holds the single chosen parent, so the image listing crumb links to that parent's images.
      List<KeyValuePair<Type, int>> parentEntityIDs = new List<KeyValuePair<Type, int>>();
      var productKit = Global.EntityStorage.GetBean<ProductKit>().CurrentItem;
      if (productKit != null && productKit.ProductKitID != null)
      {
        parentEntityIDs.Add(new KeyValuePair<Type, int>(typeof(Core.DBO.Entity.ProductKits.ProductKit), productKit.ProductKitID.Value));
        breadCrumbs.Add(BuildAdminDefaultPageBreadCrumb());
        breadCrumbs.Add(BuildEntityListingBreadCrumb<ProductKit>(urlBuilder, noParents));
        breadCrumbs.Add(BuildParentEntityViewerBreadCrumb<ProductKit>(urlBuilder, null));
        breadCrumbs.Add(BuildEntityListingBreadCrumb<ProductImage>(urlBuilder, parentEntityIDs));
        // The final crumb stands for the current page and is built from its title alone.
        breadCrumbs.Add(new BreadCrumbsItem(Config<Core.Web.Constants.UI.UI>.Current.AddImagesFromLibraryBreadCrumb));
      }
      else
      {
        var product = Global.EntityStorage.GetBean<Product>().CurrentItem;
        if (product != null && product.ProductID != null)
        {
          parentEntityIDs.Add(new KeyValuePair<Type, int>(typeof(Product), product.ProductID.Value));
          breadCrumbs.Add(BuildAdminDefaultPageBreadCrumb());
          breadCrumbs.Add(BuildEntityListingBreadCrumb<Product>(urlBuilder, noParents));
          breadCrumbs.Add(BuildParentEntityViewerBreadCrumb<Product>(urlBuilder, null));
          breadCrumbs.Add(BuildEntityListingBreadCrumb<ProductImage>(urlBuilder, parentEntityIDs));
          breadCrumbs.Add(new BreadCrumbsItem(Config<Core.Web.Constants.UI.UI>.Current.AddImagesFromLibraryBreadCrumb));
        }
      }
      return breadCrumbs;
    }

    public static List<BreadCrumbsItem> BuildAttributeCategoriesBreadCrumbs(IEntityUrlBuilder urlBuilder, int attributeID)
    {
      // Three crumbs, the last a config-titled crumb with a null URL for the current page.
      List<BreadCrumbsItem> breadCrumbs = new List<BreadCrumbsItem>
      {
        BuildAdminDefaultPageBreadCrumb(),
        BuildEntityListingBreadCrumb<Core.DBO.Entity.Attributes.Attribute>(urlBuilder, noParents),
        new BreadCrumbsItem (Config<Core.Web.Constants.UI.UI>.Current.EditAttributeCategoriesBreadCrumb, null)
      };
      return breadCrumbs;
    }
  }
}
