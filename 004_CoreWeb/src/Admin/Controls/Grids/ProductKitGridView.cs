/*
 * Product kit grid that uses CoreGridView as it stands, with no behaviour of its own.
 */
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using norteNia.DAL.Common;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.IoC;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class ProductKitGridView : CoreGridView<ProductKit>
    {
    }
}
