/*
 * Shows media categories and files as a tree inside an ASP.NET control, with checkbox selection,
 * expand/collapse state, click and details events, and deletion through pluggable data sources.
 * The tree model lives in session under a key built from ClientID, so it survives postbacks;
 * expand and check state does not, and is rebuilt from the posted form in OnInit before any
 * registered postback handler can read SelectedItems. OnLoad rebuilds the model through
 * RetrieveData on first load, when IsForceDataBind is set, or when the root has no children.
 * Deleting, whether by Delete(id) or DeleteSelectedItems, removes files first, then categories,
 * and only after both succeed removes the checked nodes from the in-memory model.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;
using Core.DBO.Entity.Media;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Controls.Collections;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Controls.Inputs;
using norteNia.Controls.Renderers;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using norteNia.Core.Security;
using norteNia.Core.Validation;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;
using Core.Web.Constants;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer {
	/// <summary>
	/// Rendering is done by a MediaTreeViewRenderer, which the Renderer setter links back to this
	/// control.
	/// </summary>
	public class MediaLibraryTreeView : BaseControl, IPermissionControl, IDetailsColumnHost, IActionColumnsHost, IRowCollection, IFilterable, IActionResultSource {
		#region Fields

		#region Private variables

		/// <summary>
		/// Per-request expand/check flags keyed by node id, filled from the posted form by
		/// SaveItemsState and never taken from session.
		/// </summary>
		private readonly Dictionary<int, TreeViewNodeState> treeState = new Dictionary<int, TreeViewNodeState>();
		private List<MediaCategory> categories = new List<MediaCategory>();
		private string namingPrefix = TreeControlConfig.Current.TitlePrefix;
		private bool onePerPage = true;
		/// <summary>
		/// Nodes whose checkbox was posted as checked, keyed by node id; only ids that FindTreeNode
		/// resolves are added.
		/// </summary>
		private readonly Dictionary<int, MediaLibraryNode> selectedItems = new Dictionary<int, MediaLibraryNode>();
		private bool showFilters = true;
		private readonly List<MediaFile> selectedFiles = new List<MediaFile>();
		private List<ActionColumn> actionColumns = new List<ActionColumn>();
		private bool showActionColumns = true;
		private PermissionTypes controlPermission = PermissionTypes.Write;
		private PermissionTypes minimalPermissionLevel = PermissionTypes.Write;
		private bool showCheckBoxColumn = true;

		#endregion

		private bool isForceDataBind;
		private ActionResultDescriptor actionResult;

		#endregion

		#region Configuration

		public MediaLibraryBrowserConfig MediaConfig {
			get { return MediaLibraryBrowserConfig.Current; }
		}

		public TreeControlConfig Config {
			get { return TreeControlConfig.Current; }
		}

		#endregion

		public MediaFileFilter Filter {
			get { return TreeModel.Filter; }
			set { TreeModel.Filter = value; }
		}

		protected virtual List<MediaCategory> Categories {
			get { return categories; }
			set { categories = value; }
		}

		public List<MediaFile> Files {
			get { return TreeModel.Files; }
		}

		/// <summary>
		/// Flag indicating whether there will be only one control per page
		/// <b>true</b> = one control per page; <b>false</b> = multiple controls per page.
		/// If multiple controls per page used then for each control UniqueNamingPrefix should be specified.
		/// </summary>
		public bool OnePerPage {
			get { return onePerPage; }
			set { onePerPage = value; }
		}

		/// <summary>
		/// Prefix that should be used in naming view controls
		/// </summary>
		public string UniqueNamingPrefix {
			get { return namingPrefix; }
			set { namingPrefix = value; }
		}

		/// <summary>
		/// Prefix that should be used in naming view controls according to OnePerPage flag
		/// </summary>
		public string NamingPrefix {
			// When several trees share a page, ClientID is used instead of the configured prefix
			// so their posted field names do not collide.
			get { return OnePerPage ? namingPrefix : ClientID; }
		}

		public string SelectedControlPrefix {
			get { return NamingPrefix + Config.SelectedItemsPrefix; }
		}

		public string StateControlPrefix {
			get { return NamingPrefix + Config.StateSuffix; }
		}

		public string TitleControlPrefix {
			get { return NamingPrefix + GridConfig.Current.ItemTitle; }
		}

		public Dictionary<int, MediaLibraryNode> SelectedItems {
			get { return selectedItems; }
		}

		public List<MediaFile> SelectedFiles {
			get { return selectedFiles; }
		}

		public string Title { get; set; }

		private bool selectChildCheckboxes = true;
		public bool SelectChildCheckboxes {
			get { return selectChildCheckboxes; }
			set { selectChildCheckboxes = value; }
		}

		private bool disableChildCheckboxes = true;
		public bool DisableChildCheckboxes {
			get { return disableChildCheckboxes; }
			set { disableChildCheckboxes = value; }
		}

		#region State

		public MediaLibraryTree TreeModel {
			get {
				// Created lazily on first access and stored per ClientID, so every request after
				// the first reuses the same model and its Filter, Files and Count.
				if (Page.Session[ClientID + Config.TreeModelSessionKey] == null) {
					Page.Session[ClientID + Config.TreeModelSessionKey] = new MediaLibraryTree();
				}

				return Page.Session[ClientID + Config.TreeModelSessionKey] as MediaLibraryTree;
			}
		}

		public Dictionary<int, TreeViewNodeState> TreeState {
			get { return treeState; }
		}

		public MediaLibraryNode RootNode {
			get { return TreeModel.Root; }
		}

		#endregion

		#region IControl Members

		public override IControlRenderer DefaultRenderer {
			get { return new MediaTreeViewRenderer(); }
		}

		public override IControlRenderer Renderer {
			get { return base.Renderer; }
			set {
				// Any renderer that is not a MediaTreeViewRenderer is rejected, because the
				// renderer needs its Tree reference set here before the base setter stores it.
				MediaTreeViewRenderer renderer = value as MediaTreeViewRenderer;

				if (renderer == null) {
					throw new ArgumentException("Renderer for MediaTreeView should extend MediaTreeViewRenderer.");
				}

				renderer.Tree = this;

				base.Renderer = value;
			}
		}
		#endregion

		#region IRowCollection Members

		public int Count {
			get { return TreeModel.Count; }
			set { TreeModel.Count = value; }
		}

		#endregion

		#region IActionResultSource Members

		public ActionResultDescriptor ActionResult {
			get { return actionResult; }
			set { actionResult = value; }
		}

		public bool IsForceDataBind {
			get { return isForceDataBind; }
			set { isForceDataBind = value; }
		}

		private bool isTreeItemClickable = true;
		public bool IsTreeItemClickable {
			get { return isTreeItemClickable; }
			set { isTreeItemClickable = value; }
		}

		#endregion

		#region Data Sources

		public IDataSource<MediaFile> FilesDataSource { get; set; }
		public IDataSource<MediaCategory> CategoriesDataSource { get; set; }

		public IMediaFileThumbnailsProvider MediaFileThumbnailsProvider { get; set; }

		#endregion

		#region Events
		#region ScriptConfirmation

		public string DeleteConfirmationScript {
			get {
				// Fills the configured pattern with the checkbox field prefix, a fixed noun for
				// the items, and the name of the field listing titles to delete.
				return string.Format(Config.DeleteConfimationScriptPattern,
				                     SelectedControlPrefix,
				                     "file(s) or categorie(s)",
				                     TitleControlPrefix + Config.ItemsToDelete);
			}
		}

		#endregion
		#endregion

		#region Constructors
		#endregion

		#region Methods
		#region IFilterable Members

		public bool ShowCheckBoxColumn {
			get { return showCheckBoxColumn; }
			set { showCheckBoxColumn = value; }
		}

		public ICriterion Condition {
			get {
				ICriterion condition = null;

				// The stored criterion is ANDed with DefaultCondition. For example, with nothing
				// in session and a default D the result is D; with a stored C and no default it is
				// C; with both it is And(C, D).
				if (Session[ClientID + Config.ConditionSessionKey] != null) {
					condition = Session[ClientID + Config.ConditionSessionKey] as ICriterion;
				}

				if (condition == null) {
					condition = DefaultCondition;
				} else if (DefaultCondition != null) {
					condition = Expression.And(condition, DefaultCondition);
				}

				return condition;
			}
			set { Session[ClientID + Config.ConditionSessionKey] = value; }
		}

		public List<string> FilterableProperties {
			get { return new List<string> { }; }
		}

		public virtual ICriterion DefaultCondition { get; set; }

		public bool ShowFilters {
			get { return showFilters; }
			set { showFilters = value; }
		}

		#endregion

		public void Refresh() {
			RetrieveData();
		}

		#region Handlers

		#region ServerControl Lifecycle Handlers

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);

			// Form state is read in OnInit, before the edit and action column handlers run later
			// in the page cycle, so those handlers see this postback's selection.
			if (IsPostBack) {
				SaveItemsState(Request.Form);
			}

			AddHandler(Config.EditActionPattern, new PostbackEventHandler(EditItemHandler));

			AddScriptResource(new ScriptResource(typeof(TreeView<MediaFile>), js.CoreScriptFileName));
			AddScriptResource(new ScriptResource(typeof(TreeView<MediaFile>), js.TreeScriptFileName));

			// Handlers are registered only for columns assigned before OnInit; columns added
			// afterwards get no postback handler.
			foreach (ActionColumn column in ActionColumns) {
				AddHandler(column.ActionPattern, new PostbackEventHandler(column.ColumnClickHandler));
			}

			var scriptManager = ScriptManager.GetCurrent(Page);
			
			// The image popup script is added only when the page has a ScriptManager; without one
			// this step is skipped silently.
			if(scriptManager != null) {
				scriptManager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + JSConstants.Current.ImagePopupScriptFileName));
			}

			// Replaces any provider assigned before OnInit.
			MediaFileThumbnailsProvider = new MediaFileThumbnailsProvider();
		}

		protected void EditItemHandler(Dictionary<string, string> args) {
			int id;

			// A missing or non-numeric id does nothing. File and category are tested
			// independently, so a node carrying both raises both events.
			if (args.ContainsKey(Config.EditActionIDKey) && int.TryParse(args[Config.EditActionIDKey], out id)) {
				MediaLibraryNode node = TreeModel.FindTreeNode(id);

				if (node != null && node.File != null) {
					FireFileClickedEvent(node.File);
				}

				if (node != null && node.Category != null) {
					FireCategoryClickedEvent(node.Category);
				}
			}
		}

		protected override void OnLoad(EventArgs e) {
			if (Renderer == null) {
				Renderer = DefaultRenderer;
			}

			// A postback with a populated model keeps the session tree and skips the data query.
			if (!IsPostBack || isForceDataBind || TreeModel.Root.Children.Count == 0) {
				RetrieveData();
			}

			base.OnLoad(e);
		}

		#endregion

		public void SaveItemsState(NameValueCollection requestForm) {
			// Both collections are cleared first so state from an earlier call does not leak into
			// this postback.
			TreeState.Clear();
			selectedItems.Clear();

			// Open state must be read first: SaveSelectedState sets IsChecked on the TreeState
			// entries created here.
			SaveOpenState(requestForm);
			SaveSelectedState(requestForm);
		}

		private void SaveOpenState(NameValueCollection requestForm) {
			int id;

			foreach (string key in requestForm.Keys) {
				// Matches any key containing prefix plus suffix and parses what is left as the id.
				// With prefix P and suffix S, key "PS12" gives id 12.
				if (key != null && key.Contains(NamingPrefix + Config.StateSuffix) && int.TryParse(key.Replace(NamingPrefix + Config.StateSuffix, string.Empty), out id)) {
					TreeViewNodeState state = new TreeViewNodeState();
					string value = requestForm[key];

					// "1" marks the node expanded, any other non-empty value collapsed, and an
					// empty value leaves the default state.
					if (!string.IsNullOrEmpty(value)) {
						state.IsExpanded = value == "1" ? true : false;
					}

					TreeState.Add(id, state);
				}
			}
		}

		private void SaveSelectedState(NameValueCollection requestForm) {
			int id;

			foreach (string key in requestForm.Keys) {
				if (key != null && key.StartsWith(SelectedControlPrefix)) {
					if (int.TryParse(key.Replace(SelectedControlPrefix, string.Empty), out id)) {
						// The node is marked checked even when the model no longer holds it; such
						// ids are just left out of selectedItems and selectedFiles.
						TreeState[id].IsChecked = true;

						MediaLibraryNode treeNode = TreeModel.FindTreeNode(id);
						if (treeNode == null) {
							continue;
						}
						selectedItems.Add(id, treeNode);

						if (treeNode.File != null) {
							selectedFiles.Add(treeNode.File);
						}
					}
				}
			}
		}

		#region Actions

		public void RetrieveData() {
			FireDataRetrievingEvent();

			// The combined session and default criterion is copied into the model before
			// BuildTree, so filter changes take effect on the next rebuild.
			TreeModel.Condition = Condition;

			TreeModel.BuildTree();

			FireDataRetrievedEvent();
		}

		#endregion

		#endregion

		#endregion

		#region IDetailsColumnHost Members

		#region Events

		public event EventHandler DataRetriving;
		public event EventHandler DataRetrieved;
		public event EventHandler<EventArgs<MediaFile>> FileClicked;
		public event EventHandler<EventArgs<MediaCategory>> CategoryClicked;
		public event EventHandler<EventArgs<MediaFile>> FileDetailsClicked;
		public event EventHandler<EventArgs<MediaCategory>> CategoryDetailsClicked;

		private void FireDataRetrievingEvent() {
			var handler = DataRetriving;
			if (handler != null) {
				handler(this, EventArgs.Empty);
			}
		}

		private void FireDataRetrievedEvent() {
			var handler = DataRetrieved;
			if (handler != null) {
				handler(this, EventArgs.Empty);
			}
		}

		#endregion

		#endregion

		#region IActionColumnsHost Members

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public List<ActionColumn> ActionColumns {
			get { return actionColumns; }
			set {
				actionColumns = value;

				// Setup happens only in this setter: each column gets this control as its row
				// collection, and a column without a template gets the grid's item-click template
				// and pattern.
				foreach (ActionColumn ctrl in actionColumns) {
					ctrl.RowCollection = this;
					if (string.IsNullOrEmpty(ctrl.ActionTemplate)) {
						ctrl.ActionTemplate = GridConfig.Current.ItemClickActionTemplate;
						ctrl.ActionPattern = GridConfig.Current.ItemClickActionPattern;
					}
				}
			}
		}

		public bool ShowActionColumns {
			get { return showActionColumns; }
			set { showActionColumns = value; }
		}

		#endregion

		/// <summary>
		/// Looks the id up in the session model and raises the file and/or category details event;
		/// an unknown id raises nothing.
		/// </summary>
		public void FireItemDetailsClickedEvent(int itemID) {
			MediaLibraryNode node = TreeModel.FindTreeNode(itemID);

			if (node != null && node.File != null) {
				FireFileDetailsClickedEvent(node.File);
			}

			if (node != null && node.Category != null) {
				FireCategoryDetailsClickedEvent(node.Category);
			}
		}

		#region IPermissionControl Members

		public PermissionTypes ControlPermission {
			get { return controlPermission; }
			set { 
				controlPermission = value;

				// The new permission is pushed to the columns in the list at the time of the call.
				foreach (ActionColumn col in ActionColumns) {
					col.ControlPermission = value;
				}
			}
		}

		public PermissionTypes MinimalPermissionLevel {
			get { return minimalPermissionLevel; }
			set { minimalPermissionLevel = value; }
		}

		#endregion

		#region IRowCollection Members

		public System.Web.UI.WebControls.SortDirection GetSortDirection(string columnName) {
			throw new NotImplementedException();
		}

		public void SetRowMode(int? id, GridRowMode mode) {
			throw new NotImplementedException();
		}

		public GridRowMode GetRowMode(int? id) {
			// Rows in this tree are always in view mode.
			return GridRowMode.View;
		}

		#endregion

		#region IRowElement Members

		public bool Validate(int? id) {
			return true;
		}

		public CommandResultInfo Save(int? id) {
			throw new NotImplementedException();
		}

		public CommandResultInfo Delete(int? id) {
			// A null id, an unknown id or a node with neither file nor category returns Error
			// without touching the selection.
			if (!id.HasValue) {
				return new CommandResultInfo(CommandResults.Error);
			}

			MediaLibraryNode node = TreeModel.FindTreeNode(id.Value);

			if (node == null || (node.File == null && node.Category == null)) {
				return new CommandResultInfo(CommandResults.Error);
			}

			// The current selection is replaced by this one node, so DeleteSelectedItems deletes
			// exactly it.
			SelectedItems.Clear();
			foreach (TreeViewNodeState state in TreeState.Values) {
				state.IsChecked = false;
			}
			TreeState[id.Value].IsChecked = true;
			SelectedItems.Add(id.Value, node);

			return DeleteSelectedItems();
		}

		#endregion

		#region IValidateControl Members

		public IValidationProvider ValidatorProvider {
			get {
				throw new NotImplementedException();
			}

			set {
				throw new NotImplementedException();
			}
		}

		public string ValidationRuleSet {
			get {
				throw new NotImplementedException();
			}

			set {
				throw new NotImplementedException();
			}
		}

		public string GetValidationGroupName(int? id) {
			throw new NotImplementedException();
		}
		#endregion

		#region IInputRowProvider Members

		public string GetInputID(IBusinessObject item, string propertyName) {
			throw new NotImplementedException();
		}

		public Dictionary<string, InputColumn> InputRowMap {
			get { throw new NotImplementedException(); }
		}

		public void InitializeControl(IBusinessObject item, IRichInput input) {
			throw new NotImplementedException();
		}

		#endregion

		#region ILinkedRowElement Members

		public bool IsClickable(IBusinessObject item) {
			return true;
		}

		#endregion

		#region ISelectableRow Members

		public bool IsSelectable(IBusinessObject item) {
			return true;
		}
		#endregion

		#region IDeleteableRow Members

		public bool IsDeleteable(IBusinessObject item) {
			return true;
		}

		#endregion

		#region IOperationResultSource Members

		#region Operations

		public CommandResultInfo DeleteSelectedItems() {
			// An empty selection sets the required-check message and returns Error without calling
			// either data source.
			if (SelectedItems.Count <= 0) {
				actionResult = new ActionResultDescriptor(ActionResults.Error, messages.RequiredCheckMessage);

				return new CommandResultInfo(CommandResults.Error);
			}

			// Files are deleted before categories; a file failure returns at once, so no category
			// is deleted and the tree is left unchanged.
			CommandResultInfo deleteSelectedFilesResult = DeleteSelectedFiles();

			if (!deleteSelectedFilesResult.IsSuccess) {
				actionResult = new ActionResultDescriptor(ActionResults.Error, messages.DeleteErrorMessage);

				return deleteSelectedFilesResult;
			}

			CommandResultInfo deleteSelectedCategoriesResult = DeleteSelectedCategories();

			// When files were deleted but categories fail, the file deletion stands, and the nodes
			// stay in the model because DeleteSelectedNodesFromTree is reached only on full
			// success.
			if (!deleteSelectedCategoriesResult.IsSuccess) {
				actionResult = new ActionResultDescriptor(ActionResults.Error, messages.DeleteErrorMessage);

				return deleteSelectedCategoriesResult;
			}
			else {
				actionResult = new ActionResultDescriptor(ActionResults.Success, messages.DeleteSuccessMessage);
			}

			DeleteSelectedNodesFromTree();

			return deleteSelectedCategoriesResult;
		}

		private CommandResultInfo DeleteSelectedFiles() {
			List<int> ids = new List<int>();

			// Collects primary keys of file nodes; nodes whose file has no key are skipped.
			foreach (KeyValuePair<int, MediaLibraryNode> node in selectedItems) {
				if (node.Value.File != null) {
					int? id = node.Value.File.PrimaryKeyValue;
					if (id.HasValue)
						ids.Add(node.Value.File.PrimaryKeyValue.Value);
				}
			}

			// All ids go into one Delete call with an In criterion on the primary key property;
			// with no ids the data source is not called and Success is returned.
			return ids.Count > 0
				? FilesDataSource.Delete(Expression.In(EntityInfo<MediaFile>.Current.PrimaryKey.PropertyName, ids))
				: new CommandResultInfo(CommandResults.Success);
		}

		private CommandResultInfo DeleteSelectedCategories() {
			List<int> ids = new List<int>();

			// Collects primary keys of category nodes the same way as files; a node holding both a
			// file and a category contributes to both deletes.
			foreach (KeyValuePair<int, MediaLibraryNode> node in selectedItems) {
				if (node.Value.Category != null) {
					int? id = node.Value.Category.PrimaryKeyValue;
					if (id.HasValue)
						ids.Add(node.Value.Category.PrimaryKeyValue.Value);
				}
			}

			// As with files, an empty id list returns Success without calling
			// CategoriesDataSource.
			return ids.Count > 0
				? CategoriesDataSource.Delete(Expression.In(EntityInfo<MediaCategory>.Current.PrimaryKey.PropertyName, ids))
				: new CommandResultInfo(CommandResults.Success);
		}

		#endregion

		#endregion


		private void DeleteSelectedNodesFromTree() {
			// Ids returned by DeleteTreeNode are gathered here so a later checked key already in
			// the set is not passed to DeleteTreeNode again.
			Set<int> nodesToRemove = new Set<int>();

			foreach (KeyValuePair<int, TreeViewNodeState> item in TreeState) {
				if (item.Value.IsChecked && !nodesToRemove.Contains(item.Key)) {
					nodesToRemove.AddMany(TreeModel.DeleteTreeNode(item.Key));
				}
			}
		}

		private void FireFileClickedEvent(MediaFile item) {
			// The delegate is copied to a local before the null check so the check and the call
			// use the same subscriber list.
			EventHandler<EventArgs<MediaFile>> itemClickHandler = FileClicked;

			if (itemClickHandler != null) {
				itemClickHandler(this, new EventArgs<MediaFile>(item));
			}
		}

		private void FireCategoryClickedEvent(MediaCategory item) {
			// Raised from EditItemHandler when the clicked node holds a category.
			EventHandler<EventArgs<MediaCategory>> itemClickHandler = CategoryClicked;

			if (itemClickHandler != null) {
				itemClickHandler(this, new EventArgs<MediaCategory>(item));
			}
		}

		private void FireFileDetailsClickedEvent(MediaFile item) {
			// Raised from FireItemDetailsClickedEvent for nodes holding a file.
			EventHandler<EventArgs<MediaFile>> handler = FileDetailsClicked;

			if (handler != null) {
				handler(this, new EventArgs<MediaFile>(item));
			}
		}

		private void FireCategoryDetailsClickedEvent(MediaCategory item) {
			// Raised from FireItemDetailsClickedEvent for nodes holding a category.
			EventHandler<EventArgs<MediaCategory>> itemClickHandler = CategoryDetailsClicked;

			if (itemClickHandler != null) {
				itemClickHandler(this, new EventArgs<MediaCategory>(item));
			}
		}
	}
}
