/*
 * Holds the set of product URLs picked for comparison, with add, remove and whole-list replace
 * operations. The Set keeps each URL at most once.
 */
namespace Core.BLL.Comparing {
    using System.Collections.Generic;

    using Core.DBO.Entity.Products;

    using Wintellect.PowerCollections;

    public class ProductCompareRequest {
        private readonly Set<string> urls = new Set<string>();

        public ICollection<string> Urls {
            get { return this.urls; }
        }

        public bool IsEmpty {
            get { return this.Urls.Count <= 0; }
        }

        /// <summary>
        /// Returns false without changing anything when the product's URL is already present, and
        /// true after adding it.
        /// </summary>
        public bool Add(Product product) {
            foreach (var url in Urls) {
                if (url.Equals(product.Url)) {
                    return false;
                }
            }

            this.Urls.Add(product.Url);

            return true;
        }

        public bool Remove(Product product) {
            return this.Urls.Remove(product.Url);
        }

        /// <summary>
        /// Replaces the whole selection by clearing it first and then adding the given URLs, so no
        /// old entry survives.
        /// </summary>
        public void Update(IEnumerable<string> request) {
            this.urls.Clear();
            this.urls.AddMany(request);
        }
    }
}
