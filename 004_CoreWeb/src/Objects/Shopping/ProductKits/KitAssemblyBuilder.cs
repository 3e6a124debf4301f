/*
 * Turns product kits into KitAssembly objects, one per kit, each with an entry per kit category
 * listing the items that can be chosen there. Products and product IDs are narrowed through the
 * BuildAssemblies overloads down to ProductKit objects. Their categories and items are then
 * fetched in two batch service calls and split per kit and category in memory. The static helpers
 * index assemblies by product ID and let the assembly stored in the session replace a freshly
 * built one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Core.DBO.Entity.Products;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Service.Products;
using Core.DBO.Service.ProductKits;

using Core.Web.Constants;

using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;

namespace Core.Web.Objects.Shopping.ProductKits
{
    public class KitAssemblyBuilder : IKitAssemblyBuilder
    {
        /// <summary>
        /// Returns the one assembly built for the kit, or null when the kit has no ProductKitID,
        /// since the batch path then returns an empty list; a null kit throws.
        /// </summary>
        public KitAssembly BuildAssembly(ProductKit productKit)
        {
            if (productKit == null)
            {
                throw new ArgumentNullException("productKit");
            }
            List<KitAssembly> kitAssemblies = BuildAssemblies(new List<ProductKit> { productKit });
            if (!ArrayUtility.IsNullOrEmpty(kitAssemblies))
            {
                return kitAssemblies[0];
            }
            return null;
        }
		
        /// <summary>
        /// Keeps only products flagged IsKit that have an ID, e.g. kit 3, non-kit 4 and a kit with
        /// no ID give [3]; when nothing is left, an empty list returns without a service call.
        /// </summary>
        public List<KitAssembly> BuildAssemblies(List<Product> products)
        {
            if (ArrayUtility.IsNullOrEmpty(products))
            {
                return new List<KitAssembly>();
            }
            List<int> productIDs = (from product in products
                                    where product.IsKit && product.ProductID.HasValue
                                    select product.ProductID.Value).ToList();
            if (productIDs.Count == 0)
            {
                return new List<KitAssembly>();
            }
            return BuildAssemblies(productIDs);
        }
		
        /// <summary>
        /// The IDs are product IDs passed to GetProductKits; empty input or no kits found gives an
        /// empty list, never null.
        /// </summary>
        public List<KitAssembly> BuildAssemblies(List<int> productIDs)
        {
            if (ArrayUtility.IsNullOrEmpty(productIDs))
            {
                return new List<KitAssembly>();
            }
            List<ProductKit> productKits = ProductKitService.Instance.GetProductKits(productIDs);
            if (ArrayUtility.IsNullOrEmpty(productKits))
            {
                return new List<KitAssembly>();
            }
            return BuildAssemblies(productKits);
        }
		
        /// <summary>
        /// Returns one assembly per kit passed in, in the same order, with categories and items
        /// loaded once for the whole batch.
        /// </summary>
        public List<KitAssembly> BuildAssemblies(List<ProductKit> productKits)
        {
            if (ArrayUtility.IsNullOrEmpty(productKits))
            {
                return new List<KitAssembly>();
            }
            // Kits without a ProductKitID are left out of the queries; if none has one, nothing is
            // loaded and the result is empty.
            List<int> productKitIDs = GetProductKitIDs(productKits);
            if (ArrayUtility.IsNullOrEmpty(productKitIDs))
            {
                return new List<KitAssembly>();
            }
            List<ProductKitCategory> productKitCategories = ProductKitService.Instance.GetProductKitCategories(productKitIDs);
            List<ProductKitItem> productKitItems = ProductKitService.Instance.GetProductKitItems(productKitIDs);
            // The lookup by ProductKit relies on the Kit of each category comparing equal to the
            // kit in productKits under ProductKit's own equality; a kit with no entry still gets
            // an assembly, with no categories.
            Dictionary<ProductKit, List<ProductKitCategory>> kitCategoriesByKits = GetKitCategoriesByKits(productKitCategories);
            List<KitAssembly> kitAssemblies = new List<KitAssembly>(productKits.Count);
            List<ProductKitCategory> kitCategories;
            KitAssembly kitAssembly;
            foreach (ProductKit productKit in productKits)
            {
                kitCategories = kitCategoriesByKits.ContainsKey(productKit) ? kitCategoriesByKits[productKit] : new List<ProductKitCategory>();
                kitAssembly = BuildKitAssembly(productKit, kitCategories, productKitItems);
                kitAssemblies.Add(kitAssembly);
            }
            return kitAssemblies;
        }
		
        /// <summary>
        /// Builds one KitAssemblyItem per category even when none of its items is available, in
        /// which case Items is empty and SelectedProductKitItem stays null.
        /// </summary>
        private KitAssembly BuildKitAssembly(ProductKit productKit, IEnumerable<ProductKitCategory> productKitCategories, IEnumerable<ProductKitItem> productKitItems)
        {
            KitAssembly kitAssembly = new KitAssembly { Kit = productKit };
            KitAssemblyItem kitAssemblyItem;
            List<ProductKitItem> kitItems;
            int productMaxQuantity;
            foreach (ProductKitCategory productKitCategory in productKitCategories)
            {
                kitAssemblyItem = new KitAssemblyItem { Category = productKitCategory.Category };
                kitItems = GetKitItems(productKitItems, productKit, productKitCategory);
                foreach (ProductKitItem kitItem in kitItems)
                {
                    productMaxQuantity = GetProductMaxQuantity(kitItem.Product);
                    // An item is offered only when the orderable maximum covers its own quantity:
                    // with 3 orderable, an item of quantity 2 stays, and with 1 orderable it is
                    // dropped.
                    if (productMaxQuantity >= kitItem.Quantity)
                    {
                        kitAssemblyItem.Items.Add(kitItem);
                        // The first available item is selected, then any later available default
                        // item takes over, so with A, default B and default C all available, C
                        // ends selected.
                        if (kitAssemblyItem.SelectedProductKitItem == null || kitItem.IsDefault)
                        {
                            kitAssemblyItem.SelectedProductKitItem = kitItem;
                        }
                    }
                }
                kitAssembly.Items.Add(kitAssemblyItem);
            }
            return kitAssembly;
        }
		
        private static List<int> GetProductKitIDs(IEnumerable<ProductKit> productKits)
        {
            return productKits.Where(productKit => productKit.ProductKitID.HasValue).Select(productKit => productKit.ProductKitID.Value).ToList();
        }
		
        private Dictionary<ProductKit, List<ProductKitCategory>> GetKitCategoriesByKits(IEnumerable<ProductKitCategory> productKitCategories)
        {
            return productKitCategories.GroupBy(productKitCategory => productKitCategory.Kit).ToDictionary(grouping => grouping.Key, grouping => grouping.ToList());
        }
		
        private List<ProductKitItem> GetKitItems(IEnumerable<ProductKitItem> productKitItems, ProductKit kit, ProductKitCategory kitCategory)
        {
            return productKitItems.Where(productKitItem => CheckKitItemOwnership(productKitItem, kit, kitCategory)).ToList();
        }
		
        /// <summary>
        /// Matches by IDs rather than by references: an item belongs when its kit and category IDs
        /// equal those of the given kit and category, and an item missing its kit, its category or
        /// either ID never matches.
        /// </summary>
        private static bool CheckKitItemOwnership(ProductKitItem productKitItem, ProductKit kit, ProductKitCategory kitCategory)
        {
            if (productKitItem.Kit == null || !productKitItem.Kit.ProductKitID.HasValue ||
                productKitItem.Category == null || !productKitItem.Category.CategoryID.HasValue)
            {
                return false;
            }
            return productKitItem.Kit.ProductKitID == kit.ProductKitID &&
                productKitItem.Category.CategoryID == kitCategory.Category.CategoryID;
        }
		
        /// <summary>
        /// Returns how many more of the product can be ordered: 0 when no availability is found,
        /// the configured maximum when stock is not limited, and otherwise stock minus the quantity
        /// already in the basket.
        /// </summary>
        public static int GetProductMaxQuantity(Product product)
        {
            int maxQuantity = 0;
            ProductAvailability productAvailability = ProductService.Instance.GetAvailability(product);
            if (productAvailability != null)
            {
                if (productAvailability.Limited)
                {
                    int basketQuantity = BasketStorage.Instance.GetQuantity(product);
                    // The difference can be negative, e.g. 5 in stock and 7 in the basket gives
                    // -2, so BuildKitAssembly rejects any item with a positive quantity.
                    maxQuantity = productAvailability.Quantity - basketQuantity;
                }
                else
                {
                    maxQuantity = Config<Core.Web.Constants.Constants>.Current.MaxProductQunatity;
                }
            }
            return maxQuantity;
        }
		
        /// <summary>
        /// Keys each assembly by its kit's product ID, skipping assemblies that lack a kit, a
        /// product or a product ID; two assemblies for the same product ID make ToDictionary throw
        /// an ArgumentException.
        /// </summary>
        public static Dictionary<int, KitAssembly> GetKitAssembliesByProductIDs(List<KitAssembly> kitAssemblies)
        {
            if (ArrayUtility.IsNullOrEmpty(kitAssemblies))
            {
                return new Dictionary<int, KitAssembly>();
            }
            Dictionary<int, KitAssembly> kitAssembliesByProductIDs = (from kitAssembly in kitAssemblies
                                                                      where kitAssembly.Kit != null && kitAssembly.Kit.Product != null && kitAssembly.Kit.Product.ProductID.HasValue
                                                                      select kitAssembly).ToDictionary(kitAssembly => kitAssembly.Kit.Product.ProductID.Value, kitAssembly => kitAssembly);
            UpdateBySession(kitAssembliesByProductIDs);
            return kitAssembliesByProductIDs;
        }
		
        public static Dictionary<int, KitAssembly> GetKitAssembliesByProductIDs(List<int> productIDs)
        {
            IKitAssemblyBuilder builder = new KitAssemblyBuilder();
            List<KitAssembly> kitAssemblies = builder.BuildAssemblies(productIDs);
            Dictionary<int, KitAssembly> result = GetKitAssembliesByProductIDs(kitAssemblies);
            return result;
        }
		
        /// <summary>
        /// Reads HttpContext.Current.Session directly, so it needs a request with session state;
        /// the stored assembly replaces the built one only when its product ID is already a key, so
        /// it never adds a product that was not asked for.
        /// </summary>
        private static void UpdateBySession(Dictionary<int, KitAssembly> kitAssembliesByProductIDs)
        {
            KitAssembly currentKitAssembly = HttpContext.Current.Session[Config<SessionKeys>.Current.CurrentKitAssembly] as KitAssembly;
            if (currentKitAssembly == null || currentKitAssembly.Kit == null || 
                currentKitAssembly.Kit.Product == null || !currentKitAssembly.Kit.Product.ProductID.HasValue || 
                !kitAssembliesByProductIDs.ContainsKey(currentKitAssembly.Kit.Product.ProductID.Value))
            {
                return;
            }
            kitAssembliesByProductIDs[currentKitAssembly.Kit.Product.ProductID.Value] = currentKitAssembly;
        }
    }
}
