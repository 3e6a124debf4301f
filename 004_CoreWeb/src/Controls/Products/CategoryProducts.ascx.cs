/*
 * Configures the child products listing for the hosting category page during initialization. It
 * sets the listing's category, a filter built from the category ID and the customer's attribute
 * values, and a product count from category storage.
 */
using Core.DBO.Entity.Categories;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Web;
using norteNia.Core.Logging;

namespace Core.Web.Controls.Products
{
    /// <summary>
    /// Represents category products section.
    /// </summary>
    public class CategoryProducts : FrontControl
    {
        protected DefaultProductsListing ProductsControl;

        protected Category CurrentCategory
        {
            get
            {
                Category category = null;

                ICategoryPage page = this.Page as ICategoryPage;
                if (page != null)
                {
                    category = page.CurrentCategory;
                }

                return category;
            }
        }

        protected bool HasSubCategories
        {
            get
            {
                // Relies on CurrentCategory being non-null, which OnInit enforces.
                return CategoryStorage.Instance.GetSubCategories(CurrentCategory.CategoryID, true).Count > 0;
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // CurrentCategory is null when the page is not an ICategoryPage or has no category,
            // and the control cannot work without one.
            if (CurrentCategory == null)
            {
                throw new CustomException("Category is undefined.");
            }
            ProductsControl.CurrentCategory = CurrentCategory;
            ProductsControl.FilterExpression = ProductService.Instance.BuildCategoryProductsCondition(CurrentCategory.CategoryID,
                AttributeValuesStorage.Instance.CustomerAttributeValues);

            ProductsControl.Count = CategoryStorage.Instance.GetProductsCount(CurrentCategory.CategoryID);
            // Count is already set from category storage, so the listing is told not to load it
            // from the database.
            ProductsControl.ShouldLoadCountFromDatabase = false;
        }
    }
}
