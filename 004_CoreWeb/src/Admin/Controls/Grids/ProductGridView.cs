/*
 * Admin grid of products; the class declares no members, so all behaviour comes from
 * CoreGridView<Product>.
 */
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using norteNia.Core.Commands;
using Core.DBO.Service.Categories;
using Core.DBO.Static;
using norteNia.Validation;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core;
using norteNia.DAL.Common;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Grids
{
    public class ProductGridView : CoreGridView<Product>
    {
    }
}
