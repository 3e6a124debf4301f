/*
 * Displays a hierarchy of business objects of type T that is held in a Tree<T> model, and turns
 * posted form fields and action callbacks into expand, select, click and delete operations on it.
 * The model and the filter condition are kept through LoadItem/SaveItem. The expanded and checked
 * flags are rebuilt on every postback from form keys made of NamingPrefix, a configured suffix and
 * the item ID. OnInit parses the form and registers action handlers; OnLoad then sets a renderer
 * and reloads the tree when needed. A delete goes through the data factory first and prunes the
 * in-memory tree only when that succeeds.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Inputs;
using norteNia.Controls.Renderers;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using norteNia.Core.Extension;
using norteNia.Core.Model;
using norteNia.Core.Security;
using norteNia.Core.Validation;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Model;
using norteNia.DAL.Queries.Expressions;
using System.Collections.Specialized;

#endregion

namespace norteNia.Controls.Collections
{
    /// <summary>
    /// Displays items of TreeModel
    /// </summary>
    public partial class TreeView<T> : BaseControl, IRowCollection, IDetailsColumnHost, IPermissionControl, IActionColumnsHost,
        IFilterable, IActionResultSource
        where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// Keyed by item ID and rebuilt from the posted form by SaveItemsState, so it holds entries
        /// only for items whose state field came back in the request.
        /// </summary>
        private readonly Dictionary<int, TreeViewNodeState> treeState = new Dictionary<int, TreeViewNodeState>();
        private string nodeProperty = Config<TreeControlConfig>.Current.TreeViewNodeProperty;
        /// <summary>
        /// Used as NamingPrefix only while OnePerPage is true; otherwise ClientID takes its place
        /// and this value is ignored.
        /// </summary>
        private string namingPrefix = Config<TreeControlConfig>.Current.TitlePrefix;
        /// <summary>
        /// Filled by SaveSelectedState with posted checked IDs that still resolve to a node in
        /// TreeModel; DeleteSelectedItems deletes exactly these keys.
        /// </summary>
        private Dictionary<int, T> selectedItems = new Dictionary<int, T>();
        /// <summary>
        /// Nullable to match PrimaryKeyValue; filled lazily by the DisabledItems getter.
        /// </summary>
        private List<int?> disabledItems = new List<int?>();
        private bool showFilters = true;

        /// <summary>
        /// true - render checkbox column in table and allow to select items, false - show items linked as text with action templates
        /// </summary>
        private bool showCheckBoxColumn = true;

        private bool onePerPage = true;
        private bool isTreeItemClickable = true;

        /// <summary>
        /// Column that can raise Action.
        /// </summary>
        private List<ActionColumn> actionColumns = new List<ActionColumn>();

        private bool showActionColumns = true;

        #region DataRetriving, DataRetrived events

        public event EventHandler DataRetriving;

        private void FireDataRetrievingEvent()
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            EventHandler eh = DataRetriving;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler DataRetrieved;

        private void FireDataRetrievedEvent()
        {
            EventHandler eh = DataRetrieved;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        #endregion DataRetriving, DataRetrived events

        #region ItemClicked event

        /// <summary>
        /// Occurs after a item has been clicked.
        /// </summary>
        public event EventHandler<EventArgs<T>> ItemClicked;

        /// <summary>
        /// Whether the item link is clickable
        /// </summary>
        public bool IsTreeItemClickable
        {
            get { return isTreeItemClickable; }
            set { isTreeItemClickable = value; }
        }

        /// <summary>
        /// Raises the <see cref="ItemClicked"/> event.
        /// </summary>
        /// <param name="item">The item that has been clicked.</param>
        private void FireItemClickEvent(T item)
        {
            EventHandler<EventArgs<T>> eh = ItemClicked;
            if (eh != null)
            {
                eh(this, new EventArgs<T>(item));
            }
        }

        #endregion ItemClicked event

        /// <summary>
        /// Whether need forcibly rebind data or not
        /// </summary>
        public bool IsForceDataBind { get; set; }

        public TreeControlConfig Config { get { return Config<TreeControlConfig>.Current; } }

        #region SelectedItems

        /// <summary>
        /// List of selected id's
        /// </summary>
        public Dictionary<int, T> SelectedItems
        {
            get { return selectedItems; }
            set { selectedItems = value; }
        }

        #endregion SelectedItems

        #region DisabledItems

        /// <summary>
        /// List of disabled id's.
        /// </summary>
        public List<int?> DisabledItems
        {
            get
            {
                // Loads only when the list is empty and a condition exists, so an assigned
                // non-empty list is never replaced; a query that returns no rows leaves the list
                // empty, and the query runs again on the next read.
                if (disabledItems.Count == 0 && DisabledItemsCondition != null)
                {
                    // Load data if necessary
                    IList<T> loadedData = Factory<T>.Current.GetItems(DisabledItemsCondition);
                    // Fill up collection
                    foreach (T item in loadedData)
                    {
                        disabledItems.Add(item.PrimaryKeyValue);
                    }
                }
                return disabledItems;
            }
            set { disabledItems = value; }
        }

        #endregion DisabledItems

        /// <summary>
        /// Expression containing criteria of items to load them into disabled items cache
        /// </summary>
        public ICriterion DisabledItemsCondition { get; set; }


        /// <summary>
        /// Kept in ViewState under ClientID plus the configured key, so it survives postbacks;
        /// ItemClickedHandler sets it and OnInit clears it on a first load.
        /// </summary>
        public T ActiveItem
        {
            get
            {
                return ViewState[ClientID + Config.ActiveItemViewStateKey] as T;
            }
            set
            {
                ViewState[ClientID + Config.ActiveItemViewStateKey] = value;
            }
        }

        public int Count
        {
            get { return TreeModel.Count; }
        }

        public string DeleteConfirmationScript
        {
            get
            {
                // Arguments 0, 1 and 2 of the configured pattern are the checkbox prefix, the
                // entity title in lower case, and the title prefix followed by
                // Config.ItemsToDelete.
                return string.Format(Config.DeleteConfimationScriptPattern, SelectedControlPrefix,
                                     Factory<T>.Current.PropertyMapping.EntityTitle.ToLower(),
                                     TitleControlPrefix + Config.ItemsToDelete);
            }
        }

        /// <summary>
        /// true - render checkbox column in table and allow to select items, false - show items linked as text with action templates
        /// </summary>
        public bool ShowCheckBoxColumn
        {
            get { return showCheckBoxColumn; }
            set { showCheckBoxColumn = value; }
        }

        /// <summary>
        /// If not empty than checkbox will be rendered with this property value
        /// </summary>
        public string SelectablePropertyName { get; set; }

        /// <summary>
        /// If not empty than item will be rendered as hyperLink with this property value
        /// </summary>
        public string ClickablePropertyName { get; set; }

        /// <summary>
        /// Property name which contains value of the flag, obdicating delete ability of tree item
        /// </summary>
        public string DeleteablePropertyName { get; set; }

        /// <summary>
        /// Title of control
        /// </summary>
        public string Title { get; set; }

        #region SelectChildCheckboxes

        private bool selectChildCheckboxes = true;
        private bool disableChildCheckboxes = true;

        public bool SelectChildCheckboxes
        {
            get { return selectChildCheckboxes; }
            set { selectChildCheckboxes = value; }
        }

        public bool DisableChildCheckboxes
        {
            get { return disableChildCheckboxes; }
            set { disableChildCheckboxes = value; }
        }
        #endregion SelectChildCheckboxes

        /// <summary>
        /// Gets default renderer.
        /// </summary>
        /// <value>The default renderer.</value>
        public override IControlRenderer DefaultRenderer
        {
            get { return new TreeViewTableRenderer<T>(); }
        }

        /// <summary>
        /// Gets or sets the renderer.
        /// </summary>
        /// <value>The renderer.</value>
        public override IControlRenderer Renderer
        {
            set
            {
                // Check that correct renderer is used
                var treeViewRenderer = value as TreeViewBaseRenderer<T>;
                // Any renderer outside the TreeViewBaseRenderer<T> hierarchy is rejected before
                // base.Renderer changes; an accepted one gets a back-reference to this control
                // before it is stored.
                if (treeViewRenderer == null)
                {
                    throw new ArgumentException("Renderer for TreeView<T> should extend TreeViewBaseRenderer<T>.");
                }
                treeViewRenderer.Tree = this;
                base.Renderer = value;
            }
        }

        #region ActionResult

        public ActionResultDescriptor ActionResult { get; set; }

        #endregion

        #region Сondition related

        /// <summary>
        /// Expression containing conditions for data retrieving
        /// </summary>
        public ICriterion Condition
        {
            get
            {
                // The stored condition is ANDed with DefaultCondition; with nothing stored,
                // DefaultCondition is used alone, and the result is null when neither exists. The
                // setter stores only the caller's part, so DefaultCondition is never saved and is
                // applied afresh on each read.
                ICriterion condition = LoadItem<ICriterion>(Config.ConditionSessionKey, true);
                if (condition == null)
                {
                    condition = DefaultCondition;
                }
                else
                {
                    if (DefaultCondition != null)
                    {
                        condition = Expression.And(condition, DefaultCondition);
                    }
                }
                return condition;
            }
            set
            {
                SaveItem(Config.ConditionSessionKey, value);
            }
        }

        #endregion

        #region IFilterable Members

        public List<string> FilterableProperties
        {
            get
            {
                // Returns a new empty list on every read, so no property-level filters are
                // offered.
                return new List<string>();
            }
        }

        public virtual ICriterion DefaultCondition { get; set; }

        #endregion

        public bool ShowFilters
        {
            get { return showFilters; }
            set { showFilters = value; }
        }

        /// <summary>
        /// For IFilterable implementation
        /// </summary>
        public void Refresh()
        {
            // Rebuilds the tree with whatever Condition resolves to at this moment.
            RetrieveData();
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public List<ActionColumn> ActionColumns
        {
            get { return actionColumns; }
            set
            {
                // Each column gets this control as its row collection. Columns without an
                // ActionTemplate fall back to the grid's item-click template and pattern. OnInit
                // registers each column's ActionPattern handler, so columns must be assigned
                // before OnInit runs in order to respond to clicks.
                actionColumns = value;

                foreach (var item in actionColumns)
                {
                    item.RowCollection = this;

                    if (string.IsNullOrEmpty(item.ActionTemplate))
                    {
                        item.ActionTemplate = GridConfig.Current.ItemClickActionTemplate;
                        item.ActionPattern = GridConfig.Current.ItemClickActionPattern;
                    }
                }
            }
        }

        /// <summary>
        /// Whether or not show ActionColumns
        /// </summary>
        public bool ShowActionColumns
        {
            get { return showActionColumns; }
            set { showActionColumns = value; }
        }

        /// <summary>
        /// Raises the <see cref="Control.Init" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> object that contains the event data.</param>
        protected override void OnInit(System.EventArgs e)
        {
            if (IsPostBack)
            {
                // The posted form is parsed first, so TreeState and SelectedItems are filled
                // before OnLoad and before RetrieveData can run.
                SaveItemsState(Request.Form);
            }

            // Item-click actions reach EditItemHandler, which raises ItemClicked; the control's
            // own ItemClickedHandler then stores the clicked item as ActiveItem.
            AddHandler(Config.ItemClickActionPattern, EditItemHandler);
            ItemClicked += ItemClickedHandler;

            AddScriptResource(new ScriptResource(typeof(TreeView<T>), js.CoreScriptFileName));
            AddScriptResource(new ScriptResource(typeof(TreeView<T>), js.TreeScriptFileName));

            foreach (var column in ActionColumns)
            {
                AddHandler(column.ActionPattern, column.ColumnClickHandler);
            }

            if (!Page.IsPostBack)
            {
                // A fresh page load drops any active item remembered from an earlier visit.
                ActiveItem = null;
            }

            base.OnInit(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.Load" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> object that contains the event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            if (Renderer == null)
            {
                // Assigning through Renderer runs the type check and sets up the back-reference
                // for the default renderer as well.
                Renderer = DefaultRenderer;
            }

            // Data is reloaded on a first load, when forced, or when the stored model has no
            // top-level nodes; otherwise the stored tree is reused across postbacks.
            if (!IsPostBack || IsForceDataBind || TreeModel.Root.Childs.Count == 0)
            {
                RetrieveData();
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Creates a new model if necessary and returns it
        /// </summary>
        /// <value>The tree model.</value>
        public Tree<T> TreeModel
        {
            get
            {
                // Never returns null: a missing stored tree is replaced by an empty one that is
                // saved at once, so later reads find it.
                Tree<T> tree = LoadItem<Tree<T>>(Config.TreeModelSessionKey, true);
                if (tree == null)
                {
                    tree = new Tree<T>();
                    SaveItem(Config.TreeModelSessionKey, tree);
                }
                return tree;
            }
        }

        public TreeNode<T> RootNode
        {
            get
            {
                return TreeModel.Root;
            }
        }

        #region TreeState

        /// <summary>
        /// Stores opened/closed state for tree nodes
        /// </summary>
        public Dictionary<int, TreeViewNodeState> TreeState
        {
            get { return treeState; }
        }

        #endregion TreeState

        /// <summary>
        /// Gets or sets the node property.
        /// </summary>
        /// <value>The node property.</value>
        public string NodeProperty
        {
            get { return nodeProperty; }
            set { nodeProperty = value; }
        }

        /// <summary>
        /// Which property is used as "primary key" if no implicit PK defined
        /// </summary>
        /// <value>The name of the primary property.</value>
        public string PrimaryPropertyName
        {
            // Forwarded to the stored model, so this setting lives with the tree rather than with
            // the control.
            get { return TreeModel.PrimaryPropertyName; }
            set { TreeModel.PrimaryPropertyName = value; }
        }

        /// <summary>
        /// Which property is used as ParentID field if no implicit PK defined
        /// </summary>
        /// <value>The name of the related property.</value>
        public string RelatedPropertyName
        {
            get { return TreeModel.RelatedPropertyName; }
            set { TreeModel.RelatedPropertyName = value; }
        }

        /// <summary>
        /// Used to sort items
        /// </summary>
        public string OrderPropertyName
        {
            get { return TreeModel.OrderPropertyName; }
            set { TreeModel.OrderPropertyName = value; }
        }

        #region OnePerPage

        /// <summary>
        /// Only one tree view per page? if false you should manually specify NamingPrefix
        /// </summary>
        public bool OnePerPage
        {
            get { return onePerPage; }
            set { onePerPage = value; }
        }

        #endregion OnePerPage

        #region NamingPrefix

        /// <summary>
        /// Prefix for control.
        /// </summary>
        /// <value>Value of the prefix.</value>
        public string NamingPrefix
        {
            get
            {
                if (OnePerPage)
                {
                    return namingPrefix;
                }
                else
                {
                    return ClientID;
                }
            }
            set { namingPrefix = value; }
        }

        #endregion NamingPrefix

        /// <summary>
        /// Not unique prefix for checkbox-column
        /// </summary>
        public string SelectedControlPrefix
        {
            // For example, with NamingPrefix "tv" and SelectedItemsPrefix "Sel", the checkbox for
            // item 42 posts under the key "tvSel42".
            get { return NamingPrefix + Config.SelectedItemsPrefix; }
        }

        /// <summary>
        /// Not unique prefix for opened/closed state input
        /// </summary>
        public string StateControlPrefix
        {
            get { return NamingPrefix + Config.StateSuffix; }
        }

        /// <summary>
        /// Not unique prefix for Titles
        /// </summary>
        public string TitleControlPrefix
        {
            get { return NamingPrefix + GridConfig.Current.ItemTitle; }
        }

        #region SaveItemsState(), AddItem(), RemoveItem(), UpdateItem(), DeleteSelectedItems(), EditItemHandler(id)

        /// <summary>
        /// Fills up TreeState dictionary with data, obtained from request form
        /// </summary>
        /// <param name="requestForm">The request form.</param>
        public void SaveItemsState(NameValueCollection requestForm)
        {
            // Both collections are cleared first, so items whose fields were not posted this time
            // have no state entry and are unchecked.
            TreeState.Clear();
            selectedItems.Clear();

            // Get opened/closed state for ALL allowed items
            SaveOpenState(requestForm);
            // Fill up SelectedItems
            SaveSelectedState(requestForm);
        }

        private void SaveOpenState(NameValueCollection requestForm)
        {
            int itemID;
            foreach (string key in requestForm.Keys)
            {
                // Matches keys that contain the state prefix anywhere, then strips it. For
                // example, with the prefix "tvState" the key "tvState42" leaves "42", which parses
                // as item 42. Keys whose remainder is not an integer are skipped.
                if (key != null && key.Contains(NamingPrefix + Config.StateSuffix) &&
                    int.TryParse(key.Replace(NamingPrefix + Config.StateSuffix, string.Empty), out itemID))
                {
                    var state = new TreeViewNodeState();
                    string value = requestForm[key];
                    if (!string.IsNullOrEmpty(value))
                    {
                        // The value "1" marks the node as expanded and any other non-empty value
                        // as collapsed; an empty value keeps the constructor's default.
                        state.IsExpanded = value == "1" ? true : false;
                    }
                    TreeState.Add(itemID, state);
                }
            }
        }

        private void SaveSelectedState(NameValueCollection requestForm)
        {
            int itemID;
            foreach (string key in requestForm.Keys)
            {
                // Unlike state keys, checkbox keys must start with the prefix.
                if (key != null && key.StartsWith(SelectedControlPrefix) &&
                    int.TryParse(key.Replace(SelectedControlPrefix, string.Empty), out itemID))
                {
                    // Requires that the same item's state field was posted as well; the indexer
                    // throws KeyNotFoundException if SaveOpenState added no entry for itemID.
                    TreeState[itemID].IsChecked = true;
                    // Checked IDs that are missing from the model stay checked in TreeState but
                    // are left out of selectedItems.
                    TreeNode<T> node = TreeModel.FindNode(itemID);
                    if (node != null)
                    {
                        selectedItems.Add(itemID, node.Value);
                    }
                }
            }
        }

        public void AddItem(T item)
        {
            TreeModel.AddNode(item);
        }

        public void RemoveItem(T item)
        {
            // Requires a non-null primary key; Nullable.Value throws InvalidOperationException
            // otherwise.
            TreeModel.DeleteTreeNode(item.PrimaryKeyValue.Value);
        }

        public bool UpdateItem(T entity)
        {
            TreeModel.UpdateTreeNode(entity);
            // Reports true whatever UpdateTreeNode did.
            return true;
        }

        /// <summary>
        /// Deletes items marked by 'SelectedControlPrefix'
        /// </summary>
        public CommandResultInfo DeleteSelectedItems()
        {
            var idList = new List<int>();
            foreach (KeyValuePair<int, T> item in selectedItems)
            {
                idList.Add(item.Key);
            }

            // One delete call removes every selected row, using an IN expression over their
            // primary keys.
            CommandResultInfo result = Factory<T>.Current.Delete(Expression.In(EntityInfo<T>.Current.PrimaryKey.PropertyName, idList));

            // The tree is pruned only after the store reports success, so a failed delete leaves
            // the displayed tree as it was.
            if (CommandResults.Success.Equals(result.Result))
            {
                // Each DeleteTreeNode call returns a list of removed IDs. An ID already in that
                // list is skipped, so a node removed by an earlier call is not deleted a second
                // time.
                List<int> eliminatedNodes = new List<int>();
                foreach (KeyValuePair<int, TreeViewNodeState> item in TreeState)
                {
                    if (item.Value.IsChecked && !eliminatedNodes.Contains(item.Key))
                    {
                        eliminatedNodes.AddRange(TreeModel.DeleteTreeNode(item.Key));
                    }
                }

                ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.DeleteSuccessMessage);
            }
            else
            {
                // An empty selection gets the "check required" message instead of the generic
                // delete error.
                ActionResult = selectedItems.Count > 0 ?
                    new ActionResultDescriptor(ActionResults.Error, messages.DeleteErrorMessage) :
                    new ActionResultDescriptor(ActionResults.Error, messages.RequiredCheckMessage);
            }
            return result;
        }

        /// <summary>
        /// Handles user's click on item
        /// </summary>
        /// <param name="args">The args.</param>
        protected void EditItemHandler(Dictionary<string, string> args)
        {
            int id;
            // The click arguments must carry an integer under EditActionIDKey; anything else, or
            // an ID missing from the model, is ignored and ItemClicked is not raised.
            if (args.ContainsKey(Config.EditActionIDKey) &&
                int.TryParse(args[Config.EditActionIDKey], out id))
            {
                TreeNode<T> node = TreeModel.FindNode(id);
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

        #endregion SaveItemsState(), AddItem(), RemoveItem(), UpdateItem(), DeleteSelectedItems(), EditItemHandler(id)

        /// <summary>
        /// Retrieves tree items from database.
        /// </summary>
        public void RetrieveData()
        {
            // DataRetriving listeners run before Condition is read for BuildTree, so they can
            // still change Condition or DefaultCondition for this load.
            FireDataRetrievingEvent();
            TreeModel.BuildTree(Condition);
            FireDataRetrievedEvent();
        }

        #region IRowCollection Members

        /// <summary>
        /// Tree rows are never edited in place, and Validate accepts every row.
        /// </summary>
        public GridRowMode GetRowMode(int? id)
        {
            return GridRowMode.View;
        }

        public bool Validate(int? id)
        {
            return true;
        }

        public CommandResultInfo Delete(int? id)
        {
            if (!id.HasValue)
            {
                return new CommandResultInfo(CommandResults.Error);
            }

            TreeNode<T> node = TreeModel.FindNode(id.Value);
            if (node == null || node.Value == null)
            {
                return new CommandResultInfo(CommandResults.Error);
            }

            // A single-row delete reuses the batch path. All checks are cleared, only this row is
            // marked in both TreeState and SelectedItems, and then DeleteSelectedItems runs. The
            // ID must already have a TreeState entry, or the indexer throws.
            SelectedItems.Clear();
            foreach (TreeViewNodeState state in TreeState.Values)
            {
                state.IsChecked = false;
            }

            TreeState[id.Value].IsChecked = true;
            SelectedItems.Add(id.Value, node.Value);
            return DeleteSelectedItems();
        }

        #endregion IRowCollection Members

        public bool CanBeDeleted(int? id)
        {
            if (!id.HasValue)
            {
                return false;
            }

            TreeNode<T> node = TreeModel.FindNode(id.Value);
            if (node == null)
            {
                return false;
            }

            // When SelectablePropertyName is set, its value decides; the direct cast requires the
            // property to hold a bool.
            if (!string.IsNullOrEmpty(SelectablePropertyName))
            {
                return (bool)node.Value.GetProperty(SelectablePropertyName);
            }
            else
            {
                return true;
            }
        }

        public bool IsClickable(IBusinessObject item)
        {
            // IsClickable, IsSelectable and IsDeleteable each default to true when their property
            // name is empty; otherwise the item's property is converted with BoolValue.
            bool result = true;

            if (!string.IsNullOrEmpty(ClickablePropertyName))
            {
                result = item.GetProperty(ClickablePropertyName).BoolValue();
            }

            return result;
        }

        public bool IsSelectable(IBusinessObject item)
        {
            bool result = true;

            if (!string.IsNullOrEmpty(SelectablePropertyName))
            {
                result = item.GetProperty(SelectablePropertyName).BoolValue();
            }

            return result;
        }

        public bool IsDeleteable(IBusinessObject item)
        {
            bool result = true;

            if (!string.IsNullOrEmpty(DeleteablePropertyName))
            {
                result = item.GetProperty(DeleteablePropertyName).BoolValue();
            }

            return result;
        }

        #region IDetailsColumnHost Members

        public event EventHandler<EventArgs<T>> ItemDetailsClicked;

        /// <summary>
        /// Turns an item ID into its object before raising ItemDetailsClicked; an unknown ID, or a
        /// node without a value, raises nothing.
        /// </summary>
        public void FireItemDetailsClickedEvent(int itemID)
        {
            TreeNode<T> node = TreeModel.FindNode(itemID);
            if (node != null && node.Value != null)
            {
                FireItemDetailsClickedEvent(node.Value);
            }
        }

        private void FireItemDetailsClickedEvent(T item)
        {
            EventHandler<EventArgs<T>> eh = ItemDetailsClicked;
            if (eh != null)
            {
                eh(this, new EventArgs<T>(item));
            }
        }

        #endregion IDetailsColumnHost Members

        #region IPermissionControl Members

        private PermissionTypes controlPermission = PermissionTypes.Full;

        /// <summary>
        /// ControlPermission - permission level of the control, passed on to the action columns
        /// </summary>
        public PermissionTypes ControlPermission
        {
            get { return controlPermission; }
            set
            {
                // Pushes the new level to each column present now; columns assigned to
                // ActionColumns later keep their own setting.
                controlPermission = value;
                foreach (var item in ActionColumns)
                {
                    item.ControlPermission = value;
                }
            }
        }

        private PermissionTypes minimalPermissionLevel = PermissionTypes.Full;

        /// <summary>
        /// MinimalPermissionLevel - User's minimal permission level needed to load data.
        /// </summary>
        public PermissionTypes MinimalPermissionLevel
        {
            get { return minimalPermissionLevel; }
            set { minimalPermissionLevel = value; }
        }

        #endregion IPermissionControl Members
    }
}
