/*
 * Lists the subcategories of the category shown by the hosting page, and hides itself when there
 * are none. OnInit throws a CustomException when the page is not an ICategoryPage or has no
 * current category. OnLoad calls DataBind, which fetches the subcategories from CategoryStorage
 * and binds them to the Items repeater. Templates call GetProductCount to show the number of
 * products per category.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Categories;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.Core.Logging;

namespace Core.Web.Controls.Categories
{
    public class SubCategories : FrontControl
    {
        #region Controls
        protected Repeater Items;
        #endregion

        #region Properties
        protected Category CurrentCategory
        {
            get
            {
                // Null for any page that does not implement ICategoryPage.
                var categoryPageable = this.Page as ICategoryPage;
                if (categoryPageable != null)
                    return categoryPageable.CurrentCategory;
                return null;
            }
        }
        #endregion

        #region Overriden Page's methods
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Failing in OnInit stops the page before DataBind, which dereferences
            // CurrentCategory.CategoryID.
            if (CurrentCategory == null)
                throw new CustomException("Category is undefined.");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DataBind();
        }
        #endregion

        public override void DataBind()
        {
            var subCategories = CategoryStorage.Instance.GetSubCategories(CurrentCategory.CategoryID, true);
            // Null or empty results hide the control and leave the repeater without a new data
            // source.
            Visible = subCategories != null && subCategories.Count > 0;
            if (Visible)
            {
                Items.DataSource = subCategories;
            }
            // Runs in both cases, so child binding still happens on a hidden control.
            base.DataBind();
        }

        protected int GetProductCount(int? categoryID)
        {
            return CategoryStorage.Instance.GetProductsCount(categoryID);
        }
    }
}
