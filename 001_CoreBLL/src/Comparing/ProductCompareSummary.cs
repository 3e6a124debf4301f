/*
 * Result of a comparison: the loaded products plus one ProductCompareLine per attribute, both
 * exposed as mutable lists that ProductComparer fills.
 */
namespace Core.BLL.Comparing {
    using System.Collections.Generic;

    using Core.DBO.Entity.Products;

    public class ProductCompareSummary {
        private readonly IList<Product> products = new List<Product>();

        private readonly IList<ProductCompareLine> lines = new List<ProductCompareLine>();

        public IList<Product> Products {
            get { return products; }
        }

        public IList<ProductCompareLine> Lines {
            get { return lines; }
        }
    }
}
