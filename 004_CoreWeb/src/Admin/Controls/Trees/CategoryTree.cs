/*
 * Configures the shared tree control for categories, linking nodes through the parent category ID
 * and ordering them by OrderNumber.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System;
  using norteNia.Controls;
  using Core.DBO.Entity.Categories;
  using Core.Web.Admin.PageElements;
  using norteNia.BLL.Controls;
  using norteNia.ExtendedControls.Tree;
  using Core.Web.Objects.Controls;
  using norteNia.Controls.Collections;
  using norteNia.DAL.Queries.Expressions;
  using norteNia.Core.Config.Constants;
  using Core.Web.Constants.UI;

  public class CategoryTree : CoreTreeControl<Category>, IStatelessControl
  {
    protected override void OnInit(EventArgs e)
    {
      // Property names and the title are set before base.OnInit, so the base initialization
      // already sees them.
      this.Tree.RelatedPropertyName = "ParentCategory.CategoryID";
      this.Tree.PrimaryPropertyName = "CategoryID";
      this.Tree.OrderPropertyName = "OrderNumber";
      this.Tree.Title = Config<UI>.Current.CategoryTree;

      base.OnInit(e);
    }

    public void ForceDataBind()
    {
      this.RetrieveData();
    }
  }
}
