namespace Core.Web.Admin.Controls.Trees
{
  using norteNia.Core.Evaluation.Conditions;
  using norteNia.DAL.BusinessObjects;
  using Core.DBO.Entity.Media;
  using Core.DBO.Entity.Membership.Role;
  using Core.Web.Objects.Controls;
  using Core.Web.Global;

  /// <summary>
  /// Parent picker for media categories.
  /// </summary>
  public class MediaCategoryParentList : ParentDropDownList<MediaCategory>
  {
    public MediaCategoryParentList()
      : base()
    {
    }
  }
}
