/*
 * Wraps a MediaLibraryTreeView that lists media categories and files. It exposes the tree's
 * conditions, selection, counts, display switches and click and data events through pass-through
 * members. During init it gives the tree a factory data source for files and one for categories,
 * and sets titles and file-type filter options from configuration. It also links the optional
 * filters area and action result view to the tree. Apart from references to its child controls,
 * the wrapper keeps no values of its own.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using norteNia.BLL.Controls;
  using Core.DBO.Entity.Media;
  using Core.Web.Admin.PageElements;
  using Core.Web.Objects.Controls.MediaLibraryExplorer;
  using norteNia.Controls.Filters;
  using norteNia.Controls;
  using System;
  using norteNia.DAL.Queries.Expressions;
  using System.Collections.Generic;
  using norteNia.Core.Config.Constants;
  using Core.Web.Constants.UI;
  using norteNia.Core.EventArguments;
  using norteNia.Core.Commands;
  using Core.DBO.Config.Media;
  using Core.Web.Constants;

  public class MediaFileTree : BaseControl, IStatelessControl
  {
    /// <summary>
    /// Tree is public, unlike the other child controls. It must be present, because init and every
    /// pass-through member dereference it without a null check.
    /// </summary>
    public MediaLibraryTreeView Tree;

    protected FiltersArea Filters;

    protected ActionResultView CustomActionResult;

    protected MediaFilesTypeFilter MediaFilesTypesFilter;

    protected override void OnInit(EventArgs e)
    {
      // Tree and MediaFilesTypesFilter are configured before base.OnInit. Filters and
      // CustomActionResult are optional and wired only when present.
      this.Tree.FilesDataSource = new FactoryDataSource<MediaFile>();
      this.Tree.CategoriesDataSource = new FactoryDataSource<MediaCategory>();
      this.Tree.Title = Config<UI>.Current.MediaFileTree;
      this.MediaFilesTypesFilter.Title = Config<MediaFileConfig>.Current.FieldStrings["FileType"];
      this.MediaFilesTypesFilter.MediaFileTypes = Config<MediaLibraryBrowserConfig>.Current.MediaFileTypes;

      if (this.Filters != null)
      {
        this.Filters.FilteredControl = this.Tree;
      }

      if (this.CustomActionResult != null)
      {
        this.CustomActionResult.ActionResultSource = this.Tree;
      }
      base.OnInit(e);
    }

    /// <summary>
    /// Handlers attach straight to the tree's events: viewing a file maps to FileClicked and
    /// editing to FileDetailsClicked. The category methods follow the same pairing.
    /// </summary>
    public void AddViewFileClickListener(EventHandler<EventArgs<MediaFile>> listener)
    {
      this.Tree.FileClicked += listener;
    }

    public void AddEditFileClickListener(EventHandler<EventArgs<MediaFile>> listener)
    {
      this.Tree.FileDetailsClicked += listener;
    }

    public void AddViewCategoryClickListener(EventHandler<EventArgs<MediaCategory>> listener)
    {
      this.Tree.CategoryClicked += listener;
    }

    public void AddEditCategoryClickListener(EventHandler<EventArgs<MediaCategory>> listener)
    {
      this.Tree.CategoryDetailsClicked += listener;
    }

    /// <summary>
    /// Both conditions live on the tree, so setting them here is the same as setting them on Tree.
    /// </summary>
    public ICriterion DefaultCondition
    {
      get { return this.Tree.DefaultCondition; }
      set { this.Tree.DefaultCondition = value; }
    }

    public ICriterion Condition
    {
      get { return this.Tree.Condition; }
      set { this.Tree.Condition = value; }
    }

    public void AddDataRetrievingListener(EventHandler listener)
    {
      this.Tree.DataRetriving += listener;
    }

    public void AddDataRetrievedListener(EventHandler listener)
    {
      this.Tree.DataRetrieved += listener;
    }

    public Dictionary<int, MediaLibraryNode> SelectedItems
    {
      get { return this.Tree.SelectedItems; }
    }

    /// <summary>
    /// The returned CommandResultInfo is whatever the tree's own delete produces.
    /// </summary>
    public CommandResultInfo DeleteSelectedItems()
    {
      return this.Tree.DeleteSelectedItems();
    }

    public void RetrieveData()
    {
      this.Tree.RetrieveData();
    }

    public bool IsTreeItemClickable
    {
      get { return this.Tree.IsTreeItemClickable; }
      set { this.Tree.IsTreeItemClickable = value; }
    }

    public int Count
    {
      get { return this.Tree.Count; }
      set { this.Tree.Count = value; }
    }

    /// <summary>
    /// Returns the same value as Count.
    /// </summary>
    public int CountOfNotNewItems
    {
      get { return this.Count; }
    }

    public string DeleteConfirmationScript
    {
      get { return this.Tree.DeleteConfirmationScript; }
    }

    public bool ShowCheckBoxColumn
    {
      get { return this.Tree.ShowCheckBoxColumn; }
      set { this.Tree.ShowCheckBoxColumn = value; }
    }

    public bool SelectChildCheckboxes
    {
      get { return this.Tree.SelectChildCheckboxes; }
      set { this.Tree.SelectChildCheckboxes = value; }
    }

    public bool DisableChildCheckboxes
    {
      get { return this.Tree.DisableChildCheckboxes; }
      set { this.Tree.DisableChildCheckboxes = value; }
    }

    public bool IsForceDataBind
    {
      get { return this.Tree.IsForceDataBind; }
      set { this.Tree.IsForceDataBind = value; }
    }

    public bool ShowActionColumns
    {
      get { return this.Tree.ShowActionColumns; }
      set { this.Tree.ShowActionColumns = value; }
    }

    /// <summary>
    /// Write-only; the value is forwarded to the tree.
    /// </summary>
    public bool OnePerPage
    {
      set { this.Tree.OnePerPage = value; }
    }

    /// <summary>
    /// Same as RetrieveData, under the name the other tree controls use.
    /// </summary>
    public void ForceDataBind()
    {
      this.RetrieveData();
    }
  }
}
