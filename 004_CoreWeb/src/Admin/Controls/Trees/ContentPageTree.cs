/*
 * Configures the shared tree control for content pages, linking through the parent page ID and
 * sorting by Header.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System;
  using norteNia.Controls;
  using norteNia.ExtendedControls.Tree;
  using Core.DBO.Entity.Content;
  using Core.Web.Admin.PageElements;
  using Core.Web.Objects.Controls;
  using norteNia.Controls.Collections;
  using norteNia.Core.Config.Constants;
  using Core.Web.Constants.UI;

  public class ContentPageTree : CoreTreeControl<ContentPage>, IStatelessControl
  {
    public bool AllSelectable { get; set; }

    protected override void OnInit(EventArgs e)
    {
      this.Tree.RelatedPropertyName = "ParentContentPage.ContentPageID";
      this.Tree.PrimaryPropertyName = "ContentPageID";
      this.Tree.OrderPropertyName = "Header";

      // Unless AllSelectable is true before init runs, whether a node can be selected follows its
      // CanBeDeleted property.
      if (!this.AllSelectable)
      {
        this.Tree.SelectablePropertyName = "CanBeDeleted";
      }

      this.Tree.Title = Config<UI>.Current.ContentPageTree;
      base.OnInit(e);
    }

    public void ForceDataBind()
    {
      this.RetrieveData();
    }
  }
}
