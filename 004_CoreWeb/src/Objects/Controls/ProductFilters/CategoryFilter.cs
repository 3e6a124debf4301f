using System.Web.UI.WebControls;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Data;
using Core.DBO.Entity.Products;
using Core.DBO.MappingTables;
using norteNia.BLL.Controls.Session;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.BusinessObjects.Expand;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Interfaces;
using ctrl = norteNia.Controls.Interface;
using norteNia.Data;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.OrderFields;

namespace Core.Web.Objects.Controls.ProductFilters
{
    /// <summary>
    /// Filters products by category through the ProductCategory mapping table, listing categories
    /// by Name.
    /// </summary>
    public class CategoryFilter : ManyToManyFilter<Category, Product, Core.DBO.Entity.Products.ProductCategory>
    {
        protected override void OnInit(System.EventArgs e)
        {
            // These must be set before base.OnInit, which presumably reads them during
            // initialisation.
            ReversedBindingEntity = true;
            TextField = "Name";

            base.OnInit(e);
        }
    }
}
