/*
 * Parent selector drop-down for content pages, taking all behavior and admin styling from the
 * generic base.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using norteNia.DAL.BusinessObjects;
  using Core.DBO.Entity.Content;
  using Core.Web.Objects.Controls;

  public class ContentPageParentList : ParentDropDownList<ContentPage>
  {
    public ContentPageParentList() : base()
    {
    }
  }
}
