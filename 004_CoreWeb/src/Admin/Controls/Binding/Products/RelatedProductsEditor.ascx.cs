/*
 * Edits links from the current product to other products, which are stored as RelatedProduct rows.
 * Already-linked products are found through those rows, the product itself is excluded from the
 * candidates, and each new link is saved as a row whose first side is the current product.
 */
namespace Core.Web.Admin.Controls.Binding.Products {
    using Core.DBO.Entity.Products;
    using Core.Web.Objects.Controls;
    using norteNia.BLL.Controls;
    using norteNia.Core.Commands;
    using norteNia.DAL.MetaData;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Expressions;

    public class RelatedProductsEditor : BindingEditorControl<Product, Product, RelatedProduct> {
        /// <summary>
        /// Builds "ProductID IN (SELECT SecondProduct.ProductID FROM RelatedProduct WHERE
        /// FirstProductID = current id)". When a default condition is given, it is ANDed onto that.
        /// </summary>
        protected override ICriterion GetRelatedEntitiesCriterion(ICriterion defaultCondition) {
            SelectQuery query = new SelectQuery(true) {
                Mapping = EntityInfo<RelatedProduct>.Current
            };
            query.AddColumn("SecondProduct.ProductID");
            query.AddWhereClause(Expression.Equal("FirstProductID", Entity.ProductID));

            ICriterion condition = Expression.In("ProductID", query);
            if (defaultCondition != null) {
                condition = condition.And(defaultCondition);
            }
            return condition;
        }

        /// <summary>
        /// The condition only excludes the product itself when an entity is loaded; otherwise the
        /// base default is used.
        /// </summary>
        public override ICriterion RelatableItemsDefaultCondition {
            get {
                if (Entity != null) {
                    return Expression.NotEqual("ProductID", Entity.ProductID);
                }
                return base.RelatableItemsDefaultCondition;
            }
        }

        /// <summary>
        /// Returns null unless Save reports Success, so callers must handle a null result.
        /// </summary>
        public override RelatedProduct SaveBinding(Product item) {
            RelatedProduct relatedProduct = new RelatedProduct() {
                FirstProductID = Entity.ProductID,
                SecondProduct = item
            };
            CommandResultInfo result = relatedProduct.Save();
            if (result.Result == CommandResults.Success) {
                return relatedProduct;
            }
            return null;
        }
    }
}
