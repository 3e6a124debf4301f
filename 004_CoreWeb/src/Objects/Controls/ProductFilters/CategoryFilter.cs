/*
 * Filters products by category through the ProductCategory link entity, with categories shown by
 * Name.
 */
using System.Web.UI.WebControls;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using ctrl = norteNia.Controls.Interface;
using norteNia.DAL.Queries;

namespace Core.Web.Objects.Controls.ProductFilters
{
    public class CategoryFilter : ManyToManyFilter<Category, Product, Core.DBO.Entity.Products.ProductCategory>
    {
        protected override void OnInit(System.EventArgs e)
        {
            // These settings are made before base.OnInit runs, so they are already in place during
            // the base initialization.
            ReversedBindingEntity = true;
            TextField = "Name";

            base.OnInit(e);
        }
    }
}
