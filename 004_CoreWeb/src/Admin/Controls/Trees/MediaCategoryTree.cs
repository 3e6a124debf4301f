/*
 * Configures the shared tree control for media categories, linking through Parent.MediaCategoryID
 * and ordering by Title.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System;
  using norteNia.Controls;
  using norteNia.ExtendedControls.Tree;
  using Core.DBO.Entity.Media;
  using Core.Web.Admin.PageElements;
  using Core.Web.Objects.Controls;
  using norteNia.Controls.Collections;
  using norteNia.Core.Config.Constants;
  using Core.Web.Constants.UI;

  public class MediaCategoryTree : CoreTreeControl<MediaCategory>
  {
    protected override void OnInit(EventArgs e)
    {
      // As in the other trees, these are set before base.OnInit runs.
      this.Tree.RelatedPropertyName = "Parent.MediaCategoryID"; ;
      this.Tree.PrimaryPropertyName = "MediaCategoryID";
      this.Tree.OrderPropertyName = "Title";
      this.Tree.Title = Config<UI>.Current.MediaCategoryTree;

      base.OnInit(e);
    }
  }
}
