/*
 * Builds comparison summaries from a list of product URLs. Products and their attribute values are
 * loaded through the service singletons, then grouped into one line per attribute. UpdateSummary
 * reuses an existing summary when its products match the requested URLs and rebuilds it otherwise.
 */
namespace Core.BLL.Comparing {
    using System.Collections.Generic;

    using Core.DBO.Entity.Products;
    using Core.DBO.Service.Products;

    using norteNia.Core.Extension;

    using Wintellect.PowerCollections;

    public class ProductComparer {
        public ProductCompareSummary BuildSummary(IEnumerable<string> urls) {
            var products = ProductService.Instance.GetProductsByUrls(urls);
            var attributes = ProductAttributeService.Instance.GetProductAttributes(products);

            var summary = new ProductCompareSummary();

            products.ForEach(product => summary.Products.Add(product));

            // Drops attribute values that have no attribute or an empty attribute name. Sorting by
            // name then puts values of the same attribute next to each other, which the grouping
            // loop below relies on.
            attributes = attributes.FindAll(x => x.Attribute != null && !string.IsNullOrEmpty(x.Attribute.Name));
            attributes.Sort((x, y) => x.Attribute.Name.CompareTo(y.Attribute.Name));

            Core.DBO.Entity.Attributes.Attribute currentAttribute = null;
            ProductCompareLine currentLine = null;

            foreach (var productAttribute in attributes) {
                // A new line starts whenever the attribute differs from the previous value's
                // attribute, so sorted input yields one line per attribute, with values keyed by
                // product URL.
                if (productAttribute.Attribute.Equals(currentAttribute) == false) {
                    currentAttribute = productAttribute.Attribute;

                    currentLine = new ProductCompareLine { Attribute = currentAttribute };
                    summary.Lines.Add(currentLine);
                }

                if (currentLine != null) {
                    currentLine.AddValue(productAttribute.Product.Url, productAttribute.SelectedValue);
                }
            }

            return summary;
        }

        public ProductCompareSummary UpdateSummary(ProductCompareSummary summary, IEnumerable<string> urls) {
            var result = summary;

            if (this.ProductSetsEqual(summary, urls) == false) {
                result = this.BuildSummary(urls);
            }

            return result;
        }

        /// <summary>
        /// Compares the URLs as sets, so order and repeats don't matter. {a,b} matches [b,a,a],
        /// while {a,b} against {a,c} leaves b in the difference and returns false.
        /// </summary>
        public bool ProductSetsEqual(ProductCompareSummary summary, IEnumerable<string> urls) {
            var urlsFromSummary = new Set<string>(summary.Products.ConvertAll(product => product.Url));
            var compareRequestContext = new Set<string>(urls);

            return urlsFromSummary.Count == compareRequestContext.Count && urlsFromSummary.Difference(compareRequestContext).Count == 0;
        }
    }
}
