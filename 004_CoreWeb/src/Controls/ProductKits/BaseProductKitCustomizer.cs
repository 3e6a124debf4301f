/*
 * Serves as the base for kit customizer controls. It reads the current kit from the hosting page,
 * which must implement IProductKitPage, and the kit assembly from session under a configured key.
 * DisplayedItems keeps only assembly items whose Items list is non-null. The ID helpers build
 * client element IDs from this control's ClientID, a prefix and the item's category ID.
 */
using System.Collections.Generic;
using System.Linq;
using Core.DBO.Entity.ProductKits;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping.ProductKits;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;

namespace Core.Web.Controls.ProductKits
{
    public class BaseProductKitCustomizer : FrontControl
    {
        protected ProductKit CurrentKit
        {
            get
            {
                var page = this.Page as IProductKitPage;

                if (page == null)
                {
                    // Thrown on every read when the page has the wrong type, not just once.
                    throw new CustomException("Page should implement IProductKitPage interface.");
                }

                return page.CurrentKit;
            }
        }

        protected KitAssembly Assembly
        {
            get
            {
                return Session[Config<SessionKeys>.Current.CurrentKitAssembly] as KitAssembly;
            }
        }

        public const string selectIDPrefix = "Select";
        public const string linkIDPrefix = "Link";
        public const string priceIDPrefix = "Price";

        private IEnumerable<KitAssemblyItem> displayedItems;
        protected IEnumerable<KitAssemblyItem> DisplayedItems
        {
            get
            {
                if (displayedItems == null)
                {
                    displayedItems = GetDisplayedItems();
                }

                return displayedItems;
            }
        }


        protected string SelectID(KitAssemblyItem item)
        {
            // For a ClientID of "kit" and category 7 this gives "kitSelect7". LinkID and PriceID
            // differ only in the prefix.
            return string.Concat(ClientID, selectIDPrefix, item.Category.CategoryID);
        }

        protected string LinkID(KitAssemblyItem item)
        {
            return string.Concat(ClientID, linkIDPrefix, item.Category.CategoryID );
        }

        protected string PriceID(KitAssemblyItem item)
        {
            return string.Concat(ClientID, priceIDPrefix, item.Category.CategoryID);
        }

        private IEnumerable<KitAssemblyItem> GetDisplayedItems()
        {
            // With no assembly in session, the result is an empty sequence.
            IEnumerable<KitAssemblyItem> kitAssemblyItems =
                this.Assembly != null ? this.Assembly.Items : new List<KitAssemblyItem>();

            // Where is deferred, so the cached sequence re-runs this filter on each enumeration,
            // over the Items collection captured at first access.
            kitAssemblyItems = kitAssemblyItems.Where(delegate(KitAssemblyItem assemblyItem)
                {

                    return assemblyItem.Items != null;
                });


            return kitAssemblyItems;
        }

    }

}
