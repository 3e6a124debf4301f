/*
 * Parent selector drop-down for media categories, taking all behavior and admin styling from the
 * generic base.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using norteNia.DAL.BusinessObjects;
  using Core.DBO.Entity.Media;
  using Core.Web.Objects.Controls;

  public class MediaCategoryParentList : ParentDropDownList<MediaCategory>
  {
    public MediaCategoryParentList()
      : base()
    {
    }
  }
}
