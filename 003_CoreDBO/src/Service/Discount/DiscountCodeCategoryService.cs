/*
 * Finds how a discount code reaches a product through the product's categories. It matches the
 * code's category links against the categories the product is filed under.
 */
using System;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Discount;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;

namespace Core.DBO.Service.Discount
{
    public class DiscountCodeCategoryService : Factory<DiscountCodeCategory>
    {
        private static DiscountCodeCategoryService instance;
        private static readonly object syncRoot = new Object();

        public static DiscountCodeCategoryService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new DiscountCodeCategoryService();
                        DiscountCodeCategoryService.Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Looks up a single category link of the given code to a category of the product;
        /// GetUniqueResult returns one match.
        /// </summary>
        public DiscountCodeCategory GetDiscountForProduct(string discountCode, int productID)
        {
            // The subquery lists the IDs of every category the product is in, read from the
            // product-category links. The outer query keeps the code's category link whose
            // category is among them, matched on the code's text rather than its ID.
            SelectQuery query = new SelectQuery(true);
            query.Mapping = EntityInfo<ProductCategory>.Current;
            query.AddColumn("Category.CategoryID");
            query.Where = Expression.Equal("Product.ProductID", productID);
            return Factory<DiscountCodeCategory>.Current.GetUniqueResult(Expression.Equal("DiscountCode.Code", discountCode).And(Expression.In("Category.CategoryID", query)));

        }
    }
}
