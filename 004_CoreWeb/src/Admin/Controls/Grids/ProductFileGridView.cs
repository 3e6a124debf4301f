/*
 * Admin grid of product files; the empty class takes all behaviour from CoreGridView<ProductFile>.
 */
using Core.Web.Constants;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.DBO.Static;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;


namespace Core.Web.Admin.Controls.Grids
{
    public class ProductFileGridView : CoreGridView<ProductFile>
    {
    }
}
