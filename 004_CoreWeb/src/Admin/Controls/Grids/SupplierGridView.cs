/*
 * Admin grid of suppliers; the empty class takes all behaviour from CoreGridView<Supplier>.
 */
using Core.DBO.Entity.Products;
using Core.Web.Constants;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class SupplierGridView : CoreGridView<Supplier>
    {
    }
}
