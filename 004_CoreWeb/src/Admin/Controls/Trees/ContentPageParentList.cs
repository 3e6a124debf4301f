namespace Core.Web.Admin.Controls.Trees
{
  using norteNia.Core.Evaluation.Conditions;
  using norteNia.DAL.BusinessObjects;
  using Core.DBO.Entity.Content;
  using Core.DBO.Entity.Membership.Role;
  using Core.Web.Objects.Controls;
  using Core.Web.Global;

  /// <summary>
  /// Parent picker for content pages.
  /// </summary>
  public class ContentPageParentList : ParentDropDownList<ContentPage>
  {
    public ContentPageParentList() : base()
    {
    }
  }
}
