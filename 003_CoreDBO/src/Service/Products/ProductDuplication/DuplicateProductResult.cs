/*
 * Wraps a command result and the product copy it produced. Result and Description are copied from
 * the given result, and the copy is exposed as Duplicate.
 */
using Core.DBO.Entity.Products;
using norteNia.Core.Commands;

namespace Core.DBO.Service.Products.ProductDuplication
{
    public class DuplicateProductResult : CommandResultInfo
    {
        public Product Duplicate
        {
            get;
            set;
        }

        /// <summary>
        /// Reads result.Result and result.Description, so a null result throws
        /// NullReferenceException.
        /// </summary>
        public DuplicateProductResult(CommandResultInfo result, Product duplicate) : base(result.Result, result.Description)
        {
            Duplicate = duplicate;
        }
    }
}
