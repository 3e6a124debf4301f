/*
 * Binds the generic TreeView to MediaCategory; it adds no members, so display and behavior come
 * entirely from the base class.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System.Web.UI.WebControls;
  using norteNia.Core.Utilities;
  using norteNia.BLL.Web;
  using Core.DBO.Entity.Media;
  using Core.Web.Objects.Controls;
  using norteNia.Controls.Collections;
  using Core.Web.Constants;
  using norteNia.DAL.BusinessObjects;
  using norteNia.Core.Config.Constants;

  public class MediaCategoryTreeView : TreeView<MediaCategory>
  {
  }
}
