/*
 * Parent selector drop-down for categories, taking all behavior and admin styling from the generic
 * base.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using norteNia.DAL.BusinessObjects;
  using Core.DBO.Entity.Categories;
  using Core.Web.Objects.Controls;

  public class CategoryParentList : ParentDropDownList<Category>
  {
    public CategoryParentList()
      : base()
    {
    }
  }
}
