/*
 * Base for an ASP.NET Web Forms control that shows a tree of entities with integer IDs, keeps its
 * tree model in per-control storage and rebuilds it from a combined filter condition. On a
 * postback, OnInit first reads the posted form into TreeState and SelectedItems, then registers
 * the click and per-action handlers. OnLoad then picks a renderer and, when needed, calls
 * RetrieveData, which raises DataRetriving, builds the tree and raises DataRetrieved. Form field
 * names are built from NamingPrefix, and deleting goes through DataSource before checked nodes are
 * pruned from the model, with the outcome left in ActionResult.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web.UI.WebControls;
using System.Web.UI;

using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.Core.Commands;
using norteNia.Core.Model;
using norteNia.Core.Security;
using norteNia.Core.EventArguments;

using norteNia.DAL.Queries.Expressions;

using norteNia.Controls.Renderers;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Collections.TreeColumns;

namespace norteNia.Controls.Collections
{
	/// <summary>
	/// Represents tree.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class AbstractTreeView<T> : BaseControl, IPermissionControl, IFilterable, IActionResultSource 
		where T : IEntity<int> 
	{
		/// <summary>
		/// Node state keyed by node ID, rebuilt from the posted form on each postback by
		/// SaveItemsState and not stored anywhere else by this class.
		/// </summary>
		private readonly Dictionary<int, TreeViewNodeState> treeState = new Dictionary<int, TreeViewNodeState>();

		/// <summary>
		/// Used as the field-name prefix only while OnePerPage is true; otherwise NamingPrefix
		/// returns ClientID and this value is ignored.
		/// </summary>
		private string namingPrefix = Config<TreeControlConfig>.Current.TitlePrefix;

		private Dictionary<int, T> selectedItems = new Dictionary<int, T>();
		private List<int?> disabledItems = new List<int?>();

		private bool showFilters = true;
		private bool showCheckBoxColumn = true;
		private bool onePerPage = true;
		private bool isTreeItemClickable = true;
		/// <summary>
		/// When true, OnLoad rebuilds the tree on postbacks as well as on the first request.
		/// </summary>
		private bool isForceDataBind;

		private PermissionTypes controlPermission = PermissionTypes.Write;
		private PermissionTypes minimalPermissionLevel = PermissionTypes.Write;

		bool selectChildCheckboxes = true;
		bool disableChildCheckboxes = true;

		private string entityTitle = "item";

		public bool IsTreeItemClickable
		{
			get
			{
				return isTreeItemClickable;
			}
			set
			{
				isTreeItemClickable = value;
			}
		}


		public bool IsForceDataBind
		{
			get
			{
				return isForceDataBind;
			}
			set
			{
				isForceDataBind = value;
			}
		}
		public override IControlRenderer DefaultRenderer
		{
			get
			{
				return new AbstractTreeViewRenderer<T>();
			}
		}

		public override norteNia.Controls.Renderers.IControlRenderer Renderer
		{
			set
			{
				// The renderer must be an AbstractTreeViewRenderer<T> so it can be given this tree
				// as its Tree before the base setter stores it.
				AbstractTreeViewRenderer<T> treeRenderer = value as AbstractTreeViewRenderer<T>;
				if (treeRenderer == null)
				{
					throw new System.ArgumentException("Renderer for AbstractTreeView<T> should extend AbstractTreeViewRenderer<T>.");
				}

				treeRenderer.Tree = this;
				base.Renderer = value;
			}
		}

		#region IActionResultsource Members

		private ActionResultDescriptor actionResult;

		public ActionResultDescriptor ActionResult
		{
			get
			{
				return actionResult;
			}
			set
			{
				actionResult = value;
			}
		}

		#endregion

		#region IDataConditional Members


		public abstract AbstractTree<T> CreateModel();

		public ICriterion Condition
		{
			get
			{
				// Combines the stored criterion with DefaultCondition: stored null and default D
				// gives D, stored C and default null gives C, both gives And(C, D), and both null
				// gives null.
				ICriterion criterion = this.LoadItem<ICriterion>(Config.ConditionSessionKey, true);
				if (criterion == null)
				{
					criterion = DefaultCondition;
				}
				else if (DefaultCondition != null)
				{
					criterion = Expression.And(criterion, DefaultCondition);
				}
				return criterion;
			}
			set
			{
				// Stores the value as given; DefaultCondition is added again on every read of the
				// getter.
				this.SaveItem<ICriterion>(Config.ConditionSessionKey, value);
			}
		}

		#endregion

		#region Filtering

		public List<string> FilterableProperties
		{
			get
			{
				// A new empty list on each call, so adding to the result has no effect on the
				// control.
				return new List<string>();
			}
		}

		public virtual ICriterion DefaultCondition 
		{
			get;
			set;
		}

		
		public bool ShowFilters
		{
			get
			{
				return showFilters;
			}
			set
			{
				showFilters = value;
			}
		}

		public void Refresh()
		{
			RetrieveData();
		}

		#endregion


		public string EntityTitle
		{
			get
			{
				return entityTitle;
			}
			set
			{
				entityTitle = value;
			}
		}

		public TreeControlConfig Config
		{
			get
			{
				// Read on every access, so each use sees the current shared configuration.
				return Config<TreeControlConfig>.Current;
			}
		}

		#region IDataSource<T> Members
		public IDataSource<T> DataSource { get; set; }

		#endregion


		#region Events

		private EventHandler dataRetrivingEvent;
		private EventHandler dataRetrievedEvent;
		private EventHandler<EventArgs<T>> itemClickListener;

		public event EventHandler DataRetriving
		{
			// Synchronized accessors lock on this instance while the delegate is combined or
			// removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { dataRetrivingEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { dataRetrivingEvent -= value; }
		}

		public event EventHandler DataRetrieved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { dataRetrievedEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { dataRetrievedEvent -= value; }
		}

		public event EventHandler<EventArgs<T>> ItemClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { itemClickListener += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { itemClickListener -= value; }
		}

		public void AddItemClickListener(EventHandler<EventArgs<T>> listener)
		{
			itemClickListener += listener;
		}

		public void AddDataRetrievingListener(EventHandler listener)
		{
			dataRetrivingEvent += listener;
		}

		#endregion

		public Dictionary<int, T> SelectedItems
		{
			get
			{
				return selectedItems;
			}
			set
			{
				selectedItems = value;
			}
		}

		public List<int?> DisabledItems
		{
			get
			{
				return disabledItems;
			}
			set
			{
				disabledItems = value;
			}
		}

		public ICriterion DisabledItemsCondition { get; set; }

		public T ActiveItem
		{
			get
			{
				// Kept in ViewState under ClientID plus a configured key, so it survives postbacks
				// and each tree on a page has its own value.
				return (T)ViewState[ClientID + Config.ActiveItemViewStateKey];
			}
			set
			{
				ViewState[ClientID + Config.ActiveItemViewStateKey] = value;
			}
		}

		public void RetrieveData()
		{
			// Listeners run before and after the model is rebuilt with the current Condition, so a
			// DataRetriving handler can still change the condition or DefaultCondition.
			FireDataRetrievingEvent();
			TreeModel.BuildTree(Condition);
			FireDataRetrievedEvent();
		}

		#region Tree modeling

		public TreeNode<T> RootNode
		{
			get
			{
				return TreeModel.Root;
			}
		}

		public void RemoveItem(T item)
		{
			this.RemoveItem(item.ID);
		}

		public void RemoveItem(int id)
		{
			// Only removes the node from the stored model; the data source is not touched.
			TreeModel.DeleteTreeNode(id);
		}

		public int Count
		{
			get { return TreeModel.Count; }
		}

		#endregion

		#region Deleting

		public virtual CommandResultInfo DeleteSelectedItems()
		{
			List<T> itemsToDelete = new List<T>();
			foreach (KeyValuePair<int, T> pair in selectedItems)
			{
				itemsToDelete.Add(pair.Value);
			}
			// Only items in SelectedItems, filled from posted checkboxes, are passed to the data
			// source.
			CommandResultInfo info = DataSource.Delete(itemsToDelete);
			if (CommandResults.Success.Equals(info.Result))
			{
				List<int> deletedItems = new List<int>();
				// Each checked ID is pruned from the model; the IDs DeleteTreeNode returns are
				// collected so a checked ID already among them is not deleted again.
				foreach (KeyValuePair<int, TreeViewNodeState> pair in TreeState)
				{
					if (pair.Value.IsChecked && !deletedItems.Contains(pair.Key))
					{
						deletedItems.AddRange(TreeModel.DeleteTreeNode(pair.Key));
					}
				}
				actionResult = new ActionResultDescriptor(ActionResults.Success, messages.DeleteSuccessMessage);
			}
			else
			{
				// An empty selection reports RequiredCheckMessage instead of DeleteErrorMessage,
				// e.g. zero selected items and a failed delete asks the user to check something.
				actionResult = SelectedItems.Count > 0
					? new ActionResultDescriptor(ActionResults.Error, messages.DeleteErrorMessage)
					: new ActionResultDescriptor(ActionResults.Error, messages.RequiredCheckMessage);
			}
			return info;
		}


		public string DeleteConfirmationScript
		{
			get
			{
				// The configured pattern gets the selection prefix, the lowercased entity title
				// and the title prefix joined with the ItemsToDelete setting.
				return string.Format(Config.DeleteConfimationScriptPattern, SelectedControlPrefix, EntityTitle.ToLower(), TitleControlPrefix + Config.ItemsToDelete);
			}
		}
		#endregion

		public bool ShowCheckBoxColumn
		{
			get
			{
				return showCheckBoxColumn;
			}
			set
			{
				showCheckBoxColumn = value;
			}
		}

		public string Title { get; set; }

		#region Child elements selection

		public bool SelectChildCheckboxes
		{
			get
			{
				return selectChildCheckboxes;
			}
			set
			{
				selectChildCheckboxes = value;
			}
		}

		public bool DisableChildCheckboxes 
		{
			get 
			{
				return disableChildCheckboxes;
			}
			set 
			{
				disableChildCheckboxes = value;
			}
		}
		#endregion

		#region Event handlers
		protected override void OnInit(EventArgs e)
		{
			if (IsPostBack)
			{
				// Posted state is read during Init so SelectedItems and TreeState are filled
				// before OnLoad and any action handler uses them.
				SaveItemsState(Request.Form);
			}
			AddHandler(Config.ItemClickActionPattern, this.EditItemHandler);
			// Subscribed on every request, so every item click also sets ActiveItem.
			itemClickListener += this.ItemClickedHandler;
			AddScriptResource(new ScriptResource(typeof(AbstractTreeView<T>), js.CoreScriptFileName));
			AddScriptResource(new ScriptResource(typeof(AbstractTreeView<T>), js.TreeScriptFileName));

			if (!Page.IsPostBack)
			{
				// A first request starts with no active item.
				ActiveItem = default(T);
			}

			// add action handlers (eg. for Edit and Delete buttons)
			foreach (TreeAction<T> action in Actions)
			{
				// One handler object per action binds this tree and that action, and it is
				// registered under the action's own pattern.
				TreeActionHandler<T> treeActionHandler = new TreeActionHandler<T>();
				treeActionHandler.Tree = this;
				treeActionHandler.Action = action;
				AddHandler(action.ActionPattern, treeActionHandler.ActionHandler);
			}
			
		
			base.OnInit(e);
		}


		protected override void OnLoad(EventArgs e)
		{
			if (Renderer == null)
			{
				Renderer = DefaultRenderer;
			}

			// Rebuilds on the first request, when forced, or when the stored root has no children,
			// e.g. an empty model left from an earlier request.
			if (!IsPostBack || isForceDataBind || TreeModel.Root.Childs.Count == 0)
			{
				RetrieveData();
			}

			base.OnLoad(e);
		}
		#endregion

		public AbstractTree<T> TreeModel
		{
			get
			{
				// The model is created once through CreateModel and saved, so later requests reuse
				// it and OnLoad can skip rebuilding on postbacks.
				AbstractTree<T> model = this.LoadItem<AbstractTree<T>>(Config.TreeModelSessionKey, true);
				if (model == null)
				{
					model = CreateModel();
					this.SaveItem<AbstractTree<T>>(Config.TreeModelSessionKey, model);
				}
				return model;
			}
		}

		#region Osebnosti prikaza
		public bool OnePerPage
		{
			get
			{
				return onePerPage;
			}
			set
			{
				onePerPage = value;
			}
		}

		public string NamingPrefix
		{
			get
			{
				// With OnePerPage false each tree uses its ClientID, which keeps field names of
				// several trees on one page apart.
				return OnePerPage ? namingPrefix : ClientID;
			}
			set
			{
				namingPrefix = value;
			}
		}

		public string SelectedControlPrefix
		{
			get
			{
				return NamingPrefix + Config.SelectedItemsPrefix;
			}
		}

		public Dictionary<int, TreeViewNodeState> TreeState
		{
			get
			{
				return treeState;
			}
		}

		public string StateControlPrefix
		{
			get
			{
				return NamingPrefix + Config.StateSuffix;
			}
		}

		public string TitleControlPrefix
		{
			get
			{
				// Uses the grid configuration's item-title setting, not the tree configuration.
				return NamingPrefix + Config<GridConfig>.Current.ItemTitle;
			}
		}

		public void SaveItemsState(NameValueCollection requestForm)
		{
			// Both collections are cleared first, and open state must be read before selected
			// state because SaveSelectedState indexes TreeState[id], which throws
			// KeyNotFoundException for an ID with no state field.
			TreeState.Clear();
			selectedItems.Clear();
			SaveOpenState(requestForm);
			SaveSelectedState(requestForm);
		}

		private void SaveOpenState(NameValueCollection requestForm)
		{
			foreach (string key in requestForm.Keys)
			{
				// Matches keys that contain prefix plus suffix anywhere; the rest must parse as an
				// integer, e.g. key prefix+suffix+"42" gives node 42.
				if (key != null && key.Contains(NamingPrefix + Config.StateSuffix))
				{
					int id;
					if (int.TryParse(key.Replace(NamingPrefix + Config.StateSuffix, string.Empty), out id))
					{
						TreeViewNodeState nodeState = new TreeViewNodeState();
						string postedValue = requestForm[key];
						if (! string.IsNullOrEmpty(postedValue))
						{
							// Only the exact value "1" means expanded; an empty value keeps the
							// default state.
							nodeState.IsExpanded = postedValue == "1" ? true : false;
						}
						// Dictionary.Add throws if the same ID appears twice.
						TreeState.Add(id, nodeState);

					}
				}
			}
		}

		private void SaveSelectedState(NameValueCollection requestForm)
		{
			foreach (string key in requestForm.Keys)
			{
				// Here the key must start with the selection prefix, unlike the Contains test for
				// state keys.
				if (key != null && key.StartsWith(SelectedControlPrefix))
				{
					int id;
					if (int.TryParse(key.Replace(SelectedControlPrefix, string.Empty), out id))
					{
						TreeState[id].IsChecked = true;
						TreeNode<T> node = TreeModel.FindTreeNode(id);
						// A checked ID missing from the model is still marked checked in TreeState
						// but is not added to SelectedItems.
						if (node != null)
						{
							selectedItems.Add(id, node.Value);
						}

					}
				}
			}
		}
		#endregion

		#region Prikazni stolpci (akcije)

		private List<TreeAction<T>> actionColumns = new List<TreeAction<T>>();

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public List<TreeAction<T>> Actions
		{
			get
			{
				return actionColumns;
			}
			set
			{
				// Each assigned action gets this tree as its Tree; actions added later through the
				// getter's list do not.
				actionColumns = value;
				foreach (TreeAction<T> action in actionColumns)
				{
					action.Tree = this;
				}
			}
		}

		protected void EditItemHandler(Dictionary<string, string> args)
		{
			int id;
			// A missing or non-numeric ID, or an ID not in the model, is ignored; otherwise the
			// click event fires and, through ItemClickedHandler, sets ActiveItem.
			if (args.ContainsKey(Config.EditActionIDKey) && int.TryParse(args[Config.EditActionIDKey], out id))
			{
				TreeNode<T> node = TreeModel.FindTreeNode(id);
				if (node != null)
				{
					FireItemClickEvent(node.Value);
				}
			}
		}

		private void ItemClickedHandler(object sender, EventArgs<T> e)
		{
			ActiveItem = e.Item;
		}

		#endregion

		#region Events

		private void FireItemClickEvent(T item)
		{
			// Copying the delegate first means a listener removed between the null check and the
			// call cannot make the call fail.
			EventHandler<EventArgs<T>> listener = itemClickListener;
			if (listener != null)
			{
				listener.Invoke(this, new EventArgs<T>(item));
			}
		}

		private void FireDataRetrievingEvent()
		{
			EventHandler listener = dataRetrivingEvent;
			if (listener != null)
			{
				listener.Invoke(this, System.EventArgs.Empty);
			}
		}

		private void FireDataRetrievedEvent()
		{
			EventHandler listener = dataRetrievedEvent;
			if (listener != null)
			{
				listener.Invoke(this, System.EventArgs.Empty);
			}
		}

		#endregion
		#region IAccessControl Members
		public PermissionTypes ControlPermission
		{
			get
			{
				return controlPermission;
			}
			set
			{
				controlPermission = value;
			}
		}

		public PermissionTypes MinimalPermissionLevel
		{
			get
			{
				return minimalPermissionLevel;
			}
			set
			{
				minimalPermissionLevel = value;
			}
		}
		#endregion
	}
}
