/*
 * Keeps only product search results whose products are currently in stock, by asking the database
 * for the IDs of matching in-stock products. Product IDs are gathered from the results, queried in
 * packs, collected into a dictionary and used as a membership test. Non-product results always
 * pass.
 */
namespace Core.BLL.Searching.Filters {
    using System.Collections.Generic;

    using Core.BLL.Searching.SearchResults;
    using Core.DBO.Entity.Products;
    using Core.DBO.Service.Products;
    using Core.DBO.Static;

    using norteNia.Core.Utilities;
    using norteNia.DAL.MetaData;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Expressions;

    public class LiveProductFilter : ISearchFilter {
        /// <summary>
        /// Pack size handed to ArrayUtility.GetItemPacks, bounding how many IDs go into one IN
        /// query.
        /// </summary>
        private const int maxProductIDsQueryCount = 10000;

        public List<SearchResult> Filter(IList<SearchResult> items) {
            List<int> productIds = GetProductIDs(items);
            List<Product> liveProducts = GetLiveProducts(productIds);
            Dictionary<int, Product> productsByIDs = GetProductsByIDs(liveProducts); 

            return Filter(items, productsByIDs);
        }

        /// <summary>
        /// Keeps the input order. A product result survives only when its ID came back from the
        /// in-stock query.
        /// </summary>
        private static List<SearchResult> Filter(IEnumerable<SearchResult> results, IDictionary<int, Product> productsByIDs) {
            List<SearchResult> filteredResults = new List<SearchResult>();

            foreach (var item in results) {
                if (item.EntityType != EntityType.Product || productsByIDs.ContainsKey(item.Item.ID)) {
                    filteredResults.Add(item);
                }
            }

            return filteredResults;
        }

        private static List<int> GetProductIDs(IEnumerable<SearchResult> items) {
            List<int> productIds = new List<int>();

            foreach (var item in items) {
                if (item.EntityType == EntityType.Product) {
                    productIds.Add(item.Item.ID);
                }
            }

            return productIds;
        }

        private static Dictionary<int, Product> GetProductsByIDs(ICollection<Product> products) {
            Dictionary<int, Product> productsByIDs = new Dictionary<int, Product>(products.Count);

            foreach (Product product in products) {
                // Uses indexer assignment, so a product returned twice just overwrites its own
                // entry.
                productsByIDs[product.ProductID.Value] = product;
            }

            return productsByIDs;
        }

        private static List<Product> GetLiveProducts(List<int> productIds) {
            // The in-stock condition is built once and combined with each pack's ID list, so every
            // query asks for products that are both in stock and in that pack.
            ICriterion liveProductCondition = ProductService.Instance.BuildInStockProductsCondition();

            List<List<int>> itemPacks = ArrayUtility.GetItemPacks(productIds, maxProductIDsQueryCount);
            List<Product> result = new List<Product>();

            foreach(List<int> itemPack in itemPacks) {
                List<Product> itemPackResult = GetLiveProducts(itemPack, liveProductCondition);
                result.AddRange(itemPackResult);
            }

            return result;
        }

        private static List<Product> GetLiveProducts(IEnumerable<int> productIds, ICriterion liveCriterion) {
            ICriterion idCriterion = Expression.In("ProductID", productIds);
            ICriterion liveProductQueryCriterion = liveCriterion.And(idCriterion);

            SelectQuery query = new SelectQuery {
                Mapping = EntityInfo<Product>.Current,
                Where = liveProductQueryCriterion
            };
            // Only the ProductID column is selected, since the filter needs nothing beyond the
            // IDs.
            query.AddColumn("ProductID");

            var result = ProductService.Instance.GetItems(query);

            return result;
        }
    }
}
