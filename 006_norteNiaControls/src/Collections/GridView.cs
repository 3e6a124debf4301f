/*
 * Implements a generic, paged and sortable data grid web control for business objects of type T.
 * It builds a select query from its columns, filter condition, sort order and current page,
 * fetches one page through DataSource, and keeps the items, total count, paging, sort and edit
 * state through SaveItem/LoadItem under keys from GridConfig, so that state outlives a single
 * request. OnInit wires the column lists declared in markup and registers postback handlers for
 * sorting, item clicks and column clicks; it also reads the checked rows from the posted form and
 * rebuilds inputs for rows in edit mode. Inline editing runs through the input row: SetRowMode
 * marks a row id as edited and raises RowModeChanged, whose handler creates the inputs, and Save
 * reads them back into the item and saves it. OnLoad fetches data on the first request or when
 * IsForceDataBind is set, and drawing is left to an IGridViewRenderer<T>.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.DAL;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs;
using norteNia.Controls.Renderers;
using norteNia.Controls.Utilities;
using norteNia.Controls.Validation;
using norteNia.Core.Commands;
using norteNia.Core.EventArguments;
using norteNia.Core.Validation;
using Wintellect.PowerCollections;
using norteNia.Core.Config.Constants;
using norteNia.Core;
using norteNia.Core.Security;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using norteNia.DAL.Queries;
using norteNia.Core.Extension;
using norteNia.Core.Logging;

namespace norteNia.Controls.Collections
{
    /// <summary>
    /// ParseChildren(true) makes nested markup elements fill properties such as Columns,
    /// ActionColumns and InputRow instead of being added as child controls.
    /// </summary>
    [ParseChildren(true)]
    public class GridView<T> : BaseControl, IRowCollection<T>, IControlContainer, IRowCollection, IGridControl<T>, IPageable, IFilterable, IActionColumnsHost, IDataDrivenControl<T>, ISortableControl, IActionResultSource, IPermissionControl where T : class,IBusinessObject, new()
    {
        /// <summary>
        /// Display columns; assigning through the Columns setter also derives selectColumns from
        /// them.
        /// </summary>
        private List<GridColumn> columns;
        private List<ActionColumn> actionColumns;
        /// <summary>
        /// Keyed by each input column's ViewPropertyName; keys must be unique, because the InputRow
        /// setter throws on a repeated name.
        /// </summary>
        private readonly Dictionary<string, InputColumn> inputRowMap;
        private List<InputColumn> inputRow = new List<InputColumn>();

        /// <summary>
        /// Columns placed in the database query; after the Columns setter runs, the primary key is
        /// always the first entry.
        /// </summary>
        private IList<IColumn> selectColumns;
        /// <summary>
        /// Property names already in selectColumns, so each database field is selected at most
        /// once.
        /// </summary>
        private readonly Set<string> selectColumnsProperties;
        private int defaultPageSize;
        /// <summary>
        /// Rows checked in the posted form, keyed by primary key; ParseSelectedItemsFromRequest
        /// rebuilds this dictionary in every OnInit.
        /// </summary>
        private Dictionary<int, T> selectedItems;
        private string defaultSortColumn;
        private bool showCheckBoxColumn;
        private bool showNumbersColumn;
        private bool showActionColumns;
        private string editEntityUrl;
        private readonly IBaseEntityConfig entityConfig;
        private PermissionTypes controlPermission;
        private PermissionTypes minimalPermissionLevel;
        private SortDirection defaultSortDirection = SortDirection.Ascending;
        /// <summary>
        /// Nullable so that "never set" is distinct from false; the ShowFilters getter treats unset
        /// as true.
        /// </summary>
        private bool? showFilters;

        /// <summary>
        /// Defaults: a page size of 20, the checkbox, number and action columns shown, full
        /// permissions, and ascending default sort.
        /// </summary>
        public GridView()
        {
            columns = new List<GridColumn>();
            actionColumns = new List<ActionColumn>();
            inputRowMap = new Dictionary<string, InputColumn>();
            selectColumns = new List<IColumn>();
            selectColumnsProperties = new Set<string>();
            defaultPageSize = 20;
            selectedItems = new Dictionary<int, T>();
            defaultSortColumn = string.Empty;
            showCheckBoxColumn = true;
            showNumbersColumn = true;
            showActionColumns = true;
            editEntityUrl = string.Empty;
            // A throwaway T is created only to read its Config; the new() constraint on T permits
            // this.
            entityConfig = new T().Config;
            controlPermission = PermissionTypes.Full;
            minimalPermissionLevel = PermissionTypes.Full;
        }

        #region Events

        /// <summary>
        /// DataRetriving is raised by RetrieveData before the count and the page are fetched, and
        /// DataRetrieved is raised after.
        /// </summary>
        public event EventHandler DataRetriving;
        public event EventHandler DataRetrieved;
        public event EventHandler<EventArgs<T>> ItemClicked;
        public event EventHandler<EventArgs<T>> ItemSaved;
        /// <summary>
        /// Raised by SetRowMode; OnInit subscribes RowModeChangedHandler, which builds the inputs
        /// when a row enters Modify mode.
        /// </summary>
        public event EventHandler<GridRowModeChangeEventArgs> RowModeChanged;

        #endregion

        public IBaseEntityConfig EntityConfig
        {
            get { return entityConfig; }
        }
        /// <summary>
        /// Gets or sets default page size, when it is not set in the session.
        /// </summary>
        public int DefaultPageSize
        {
            get
            {
                return defaultPageSize;
            }
            set { defaultPageSize = value; }
        }
        /// <summary>
        /// Gets or sets property, which determines if item is selectable.
        /// </summary>
        public string SelectablePropertyName { get; set; }
        /// <summary>
        /// Gets or sets name of the property which determines, if item is clickable.
        /// </summary>
        public string ClickablePropertyName { get; set; }
        /// <summary>
        /// Gets or sets property, which determines if item is deleteable.
        /// </summary>
        public string DeleteablePropertyName { get; set; }
        /// <summary>
        /// Gets or sets columns to be shown in the <see cref="DataGrid"/> and properties than should be retrieved from the database.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public List<GridColumn> Columns
        {
            get { return columns; }
            // Rebuilds the select columns from scratch: the primary key first, then the input
            // row's properties, then each column's properties, with AddSelectColumnByProperty
            // skipping repeats and non-database properties. For example, columns on Name and Date
            // plus an input on Name select the key, Name and Date. Each column also receives the
            // entity mapping, a back reference to the grid, the entity config and, when it has
            // none, the grid's item-click template and pattern.
            set
            {
                columns = value;
                selectColumns.Clear();
                selectColumnsProperties.Clear();
                // The key is always selected so that FindItem, Save and row selection can match
                // rows by PrimaryKeyValue.
                selectColumns.Add(EntityInfo<T>.Current[EntityInfo<T>.Current.PrimaryKey.PropertyName].GetSelectColumn());
                // The input row's properties are added again because the clears above also drop
                // the ones the InputRow setter added.
                foreach (var inputColumn in inputRowMap.Values)
                {
                    foreach (var property in inputColumn.SelectColumnsProperties)
                    {
                        AddSelectColumnByProperty(property);
                    }
                }
                foreach (var column in columns)
                {
                    column.PropertyMapping = EntityInfo<T>.Current;
                    column.RowCollection = this;
                    column.EntityConfig = EntityConfig;
                    foreach (var property in column.Properties)
                    {

                        AddSelectColumnByProperty(property);
                    }
                    // Columns with no ActionTemplate of their own post back the item-click
                    // pattern, which OnInit also binds to ItemClickHandler.
                    if (string.IsNullOrEmpty(column.ActionTemplate))
                    {
                        column.ActionTemplate = Config.ItemClickActionTemplate;
                        column.ActionPattern = Config.ItemClickActionPattern;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(true)]
        public List<ActionColumn> ActionColumns
        {
            get { return actionColumns; }
            // Gives each action column a back reference and the default item-click action when
            // none is set. ControlPermission is not reapplied here, so only action columns present
            // when ControlPermission is set receive it.
            set
            {
                actionColumns = value;
                foreach (var column in actionColumns)
                {
                    column.RowCollection = this;
                    if (string.IsNullOrEmpty(column.ActionTemplate))
                    {
                        column.ActionTemplate = Config.ItemClickActionTemplate;
                        column.ActionPattern = Config.ItemClickActionPattern;
                    }
                }
            }
        }


        [Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public List<InputColumn> InputRow
        {
            get { return inputRow; }
            // Registers each input column under its ViewPropertyName and adds its select
            // properties. The map is not cleared here, so a name can be registered only once in
            // the control's life; a later assignment that contains an already registered name
            // throws CustomException.
            set
            {
                inputRow = value;
                foreach (var inputColumn in value)
                {
                    if (!inputRowMap.ContainsKey(inputColumn.ViewPropertyName))
                    {
                        inputRowMap[inputColumn.ViewPropertyName] = inputColumn;
                    }
                    else
                    {
                        throw new CustomException("Column with the same UneditableColumnPropertyName already exist in the InputsRow.");
                    }

                    foreach (var property in inputColumn.SelectColumnsProperties)
                    {
                        AddSelectColumnByProperty(property);
                    }
                }
            }
        }

        public Dictionary<string, InputColumn> InputRowMap
        {
            get { return inputRowMap; }
        }

        /// <summary>
        /// Copies the item's values into the input; RowModeChangedHandler reaches it through
        /// InitializeInputControl when a row enters edit mode.
        /// </summary>
        public void InitializeControl(IBusinessObject item, IRichInput input)
        {
            InputsUtility.InitializeControl(item, input);
        }

        public virtual IList<IColumn> SelectColumns
        {
            get { return selectColumns; }
            set { selectColumns = value; }
        }

        public string GetChangeSortReference(string header)
        {
            // The postback argument is ChangeSortPrefix followed by the column header text.
            return GetPostBackEventReference(ChangeSortPrefix + header);
        }

        public bool ShowFilters
        {
            get
            {
                bool value = true;
                if (showFilters.HasValue)
                {
                    value = showFilters.Value;
                }
                return value;
            }
            set
            {
                showFilters = value;
            }
        }

        /// <summary>
        /// Every property of every column, in column order; a property used by two columns appears
        /// twice.
        /// </summary>
        public List<string> FilterableProperties
        {
            get
            {
                var value = new List<string>();
                foreach (var column in Columns)
                {
                    foreach (var property in column.Properties)
                    {
                        value.Add(property);
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Shared grid configuration that supplies the state keys, name prefixes, action patterns
        /// and the placeholder id for new rows.
        /// </summary>
        public GridConfig Config { get { return Config<GridConfig>.Current; } }

        public string SelectedControlPrefix
        {
            // Prefix of the checkbox form field names; including ClientID keeps two grids on one
            // page apart. A field name is this prefix followed by the row's primary key, which
            // ParseSelectedItemsFromRequest parses back.
            get { return ClientID + Config.SelectedItemsPrefix; }
        }
        public string TitleControlPrefix
        {
            get { return ClientID + Config.TitleControlPrefix; }
        }

        public string ChangeSortPrefix
        {
            get { return Config.ChangeSortPrefix; }
        }

        public bool ShowCheckBoxColumn
        {
            get { return showCheckBoxColumn; }
            set { showCheckBoxColumn = value; }
        }

        public bool ShowActionColumns
        {
            get { return showActionColumns; }
            set { showActionColumns = value; }
        }
        /// <summary>
        /// Gets or sets value indicating if numbers column should be shown.
        /// </summary>
        public bool ShowNumbersColumn
        {
            get { return showNumbersColumn; }
            set { showNumbersColumn = value; }
        }
        /// <summary>
        /// Gets or sets URL for redirection to edit entity page.
        /// </summary>
        public string EditEntityUrl
        {
            get { return editEntityUrl.NullSafe(Config<HtmlConstants>.Current.EmptyLink); }
            set { editEntityUrl = value; }
        }

        /// <summary>
        /// Total number of rows matching Condition across all pages; 0 until RetrieveData or AddRow
        /// stores a value.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                if (StateContainsItem<int>(Config.CountSessionKey))
                {
                    count = LoadItem<int>(Config.CountSessionKey);
                }
                return count;
            }
            set
            {
                SaveItem<int>(Config.CountSessionKey, value);
            }
        }

        /// <summary>
        /// Ceiling of Count / PageSize. For example, 45 rows with a page size of 20 give 2 pages
        /// with a remainder of 5, so 3 pages; a Count of 0 gives 0 pages.
        /// </summary>
        public int PageCount
        {
            get
            {
                var pageCount = Count / PageSize;
                if ((Count % PageSize) > 0)
                {
                    pageCount++;
                }
                return pageCount;
            }
        }

        public int PageSize
        {
            get
            {
                // The stored page size wins; DefaultPageSize applies only while none is stored.
                int pageSize = DefaultPageSize;
                if (StateContainsItem<int>(Config.PageSizeSessionKey))
                {
                    pageSize = LoadItem<int>(Config.PageSizeSessionKey);
                }
                return pageSize;
            }
            set
            {
                SaveItem<int>(Config.PageSizeSessionKey, value);
            }
        }

        /// <summary>
        /// Zero-based page index. A stored value is clamped into the range 0 to PageCount - 1, and
        /// an overshoot is written back: a stored 4 with 3 pages becomes 2. With no rows, PageCount
        /// is 0, so -1 is saved and then 0 is returned. If nothing is stored, the result is 0.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                int currentPage = 0;
                if (StateContainsItem<int>(Config.CurrentPageSessionKey))
                {
                    currentPage = LoadItem<int>(Config.CurrentPageSessionKey);
                    if (currentPage >= PageCount)
                    {
                        currentPage = PageCount - 1;
                        SaveItem<int>(Config.CurrentPageSessionKey, currentPage);
                    }
                    if (currentPage < 0)
                    {
                        currentPage = 0;
                    }
                    return currentPage;
                }
                return currentPage;
            }
            set
            {
                SaveItem<int>(Config.CurrentPageSessionKey, value);
            }
        }

        /// <summary>
        /// Refresh and UpdateOrder both reload the current page with the stored condition and
        /// order.
        /// </summary>
        public void Refresh()
        {
            RetrieveData();
        }

        public void UpdateOrder()
        {
            RetrieveData();
        }

        /// <summary>
        /// Must be set before RetrieveData, the delete methods or UpdateDisabledItems run, since
        /// each calls it without a null check.
        /// </summary>
        public IDataSource<T> DataSource { get; set; }

        #region ListRetriver Members

        public virtual ICriterion Condition
        {
            // Combines the stored user filter with DefaultCondition by AND. Either one is used
            // alone when the other is null, and the result is null when both are null.
            get
            {
                ICriterion condition = null;
                if (StateContainsItem<ICriterion>(Config.ConditionSessionKey))
                {
                    condition = LoadItem<ICriterion>(Config.ConditionSessionKey);
                }
                if (condition == null)
                {
                    condition = DefaultCondition;
                }
                else if (DefaultCondition != null)
                {
                    condition = Expression.And(condition, DefaultCondition);
                }
                return condition;
            }
            set
            {
                SaveItem<ICriterion>(Config.ConditionSessionKey, value);
            }
        }

        public virtual IOrderExpression Order
        {
            // With no SortColumn, the stored order expression is used; otherwise the Order of the
            // first column whose Header equals SortColumn is used. When neither yields an order,
            // DefaultOrder applies.
            get
            {
                IOrderExpression order = null;
                if (string.IsNullOrEmpty(SortColumn))
                {
                    if (StateContainsItem<IOrderExpression>(Config.OrderSessionKey))
                    {
                        order = LoadItem<IOrderExpression>(Config.OrderSessionKey);
                    }

                }
                else
                {
                    foreach (var column in columns)
                    {
                        if (SortColumn.Equals(column.Header))
                        {
                            order = column.Order;
                            break;
                        }
                    }
                }

                if (order == null)
                {
                    order = DefaultOrder;
                }
                return order;
            }
            set
            {
                SaveItem<IOrderExpression>(Config.OrderSessionKey, value);
                // Clearing SortColumn makes the getter use the stored expression. Because an empty
                // string is now stored, DefaultSortColumn no longer applies either.
                SortColumn = string.Empty;
            }
        }

        public virtual ICriterion DefaultCondition { get; set; }

        public virtual IOrderExpression DefaultOrder { get; set; }

        #endregion

        /// <summary>
        /// JavaScript function containing confirmation message before action delete.
        /// </summary>
        public string DeleteConfirmationScript
        {
            get
            {
                // Fills the configured script pattern with the checkbox prefix, the lowercased
                // entity title and the title-control prefix joined to ItemsToDelete.
                return string.Format(Config.DeleteConfimationScriptPattern, SelectedControlPrefix,
                    Factory<T>.Current.PropertyMapping.EntityTitle.ToLower(), TitleControlPrefix + Config.ItemsToDelete);
            }
        }

        public virtual string DefaultSortColumn
        {
            get
            {
                return defaultSortColumn;
            }
            set { defaultSortColumn = value; }
        }

        public SortDirection DefaultSortDirection
        {
            get
            {
                return defaultSortDirection;
            }
            set
            {
                defaultSortDirection = value;
            }
        }

        /// <summary>
        /// Determines that data grid must retrieve objects from data base when Page_Load is raised.
        /// </summary>
        public bool IsForceDataBind
        {
            // Checked in OnLoad, so a set value forces a reload on postbacks too.
            get;
            set;
        }

        public virtual List<T> Items
        {
            // Rows of the current page. On first access an empty list is stored and returned, so
            // the getter never yields null.
            get
            {
                if (!StateContainsItem<List<T>>(Config.ItemsSessionKey))
                {
                    SaveItem<List<T>>(Config.ItemsSessionKey, new List<T>());
                }
                return LoadItem<List<T>>(Config.ItemsSessionKey);
            }
            protected set
            {
                SaveItem<List<T>>(Config.ItemsSessionKey, value);
            }
        }

        /// <summary>
        /// Ids of rows in Modify mode; created empty on first access and cleared by every
        /// RetrieveData, so a reload ends all inline edits.
        /// </summary>
        public Set<int?> EditedItems
        {
            get
            {
                if (!StateContainsItem<Set<int?>>(Config.EditedItemsSessionKey))
                {
                    SaveItem<Set<int?>>(Config.EditedItemsSessionKey, new Set<int?>());
                }
                return LoadItem<Set<int?>>(Config.EditedItemsSessionKey);
            }
        }

        /// <summary>
        /// Ids of rows matching DisabledItemsCondition, recomputed by UpdateDisabledItems on each
        /// retrieval.
        /// </summary>
        public Set<int?> DisabledItems
        {
            get
            {
                if (!StateContainsItem<Set<int?>>(Config.DisabledItemsSessionKey))
                {
                    SaveItem<Set<int?>>(Config.DisabledItemsSessionKey, new Set<int?>());
                }
                return LoadItem<Set<int?>>(Config.DisabledItemsSessionKey);
            }
            private set { SaveItem<Set<int?>>(Config.DisabledItemsSessionKey, value); }
        }

        public ICriterion DisabledItemsCondition { get; set; }

        /// <summary>
        /// Last item passed to ItemClicked, stored by ItemActivateHandler; OnInit resets it to null
        /// on the first, non-postback request.
        /// </summary>
        public T ActiveItem
        {
            get
            {
                T item = null;
                if (StateContainsItem<T>(Config.ActiveItemViewStateKey))
                {
                    item = LoadItem<T>(Config.ActiveItemViewStateKey);
                }
                return item;
            }
            set
            {
                SaveItem(Config.ActiveItemViewStateKey, value);
            }
        }

        public override IControlRenderer DefaultRenderer
        {
            // A new renderer on every call; OnLoad assigns it only when no renderer has been set.
            get { return new GridViewTableRenderer<T>(); }
        }

        public PermissionTypes ControlPermission
        {
            get { return controlPermission; }
            // Pushes the permission to the action columns present at this moment.
            set
            {
                controlPermission = value;
                foreach(var actionColumn in ActionColumns)
                {
                    actionColumn.ControlPermission = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets minimal permission level.
        /// </summary>
        public PermissionTypes MinimalPermissionLevel
        {
            get { return minimalPermissionLevel; }
            set { minimalPermissionLevel = value; }
        }

        public void AddItemClickListener(EventHandler<EventArgs<T>> listener)
        {
            this.ItemClicked += listener;
        }

        public void AddItemSavedListener(EventHandler<EventArgs<T>> listener)
        {
            this.ItemSaved += listener;
        }

        public void AddDataRetrievingListener(EventHandler listener)
        {
            this.DataRetriving += listener;
        }

        /// <summary>
        /// Deletes all checked rows with a single InID criterion on the primary key. On success it
        /// may step back a page, clears the selection, drops the rows from Items and reloads; on
        /// failure the error message depends on whether anything was checked.
        /// </summary>
        public virtual CommandResultInfo DeleteSelectedItems()
        {
            var items = new List<T>();
            foreach (var item in SelectedItems)
            {
                items.Add(item.Value);
            }

            var result = DataSource.Delete(Expression.InID(EntityInfo<T>.Current.PrimaryKey.PropertyName, items));
            if (result.IsSuccess)
            {
                // Uses the Count from before the delete. For example, with Count 41, a page size
                // of 20, page 2 and one row checked: 41 - 1 = 40, which is not above 2 * 20, so
                // the grid moves to page 1, the emptied last page.
                if (Count - SelectedItems.Count <= (CurrentPage * PageSize))
                {
                    CurrentPage -= 1;
                }

                // The page check above must run before this clear, because it reads
                // SelectedItems.Count.
                SelectedItems.Clear();

                foreach (var item in items)
                {
                    Items.Remove(item);
                }

                RetrieveData();
                ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.DeleteSuccessMessage);
            }
            else
            {
                ActionResult = SelectedItems.Count > 0 ? new ActionResultDescriptor(ActionResults.Error, messages.DeleteErrorMessage) : new ActionResultDescriptor(ActionResults.Error, messages.RequiredCheckMessage);
            }

            return result;
        }

        /// <summary>
        /// The id must belong to a row on the current page; otherwise an error result is returned
        /// and the data source is not called. The checked rows are replaced by this one row before
        /// the shared delete path runs.
        /// </summary>
        public virtual CommandResultInfo Delete(int? id)
        {
            var item = FindItem(id);

            if (item == null)
            {
                return new CommandResultInfo(CommandResults.Error);
            }

            SelectedItems.Clear();
            SelectedItems.Add(id.Value, item);
            return DeleteSelectedItems();

        }


        public void RetrieveData()
        {
            // The order matters: DataRetriving handlers may change the condition before it is
            // read; Count is refreshed before the page query because BuildSelectQuery reads
            // CurrentPage, which is clamped against the new PageCount.
            EditedItems.Clear();

            FireDataRetrievingEvent();
            Count = DataSource.GetCount(Condition);

            Items = DataSource.GetItems(BuildSelectQuery());

            UpdateDisabledItems();

            FireDataRetrievedEvent();
        }

        public void AddItem(T item)
        {
            Items.Add(item);
        }

        public void RemoveItem(T item)
        {
            Items.Remove(item);
        }

        /// <summary>
        /// A row with the same primary key is replaced in place. Otherwise, when Count is below
        /// PageSize, the entity is appended and Count grows; in the remaining cases nothing changes
        /// and the result is Count % PageSize == 1.
        /// </summary>
        public bool UpdateItem(T entity)
        {
            var index = 0;
            foreach (var item in Items)
            {
                if (item.PrimaryKeyValue.Equals(entity.PrimaryKeyValue))
                {
                    // Remove followed by Insert keeps the row's position, and returning at once
                    // avoids resuming enumeration over the changed list, which List<T> rejects
                    // with an exception.
                    Items.Remove(item);
                    Items.Insert(index, entity);
                    return true;
                }
                index++;
            }
            if (Count < PageSize)
            {
                Items.Add(entity);
                Count++;
                return true;
            }
            return Count % PageSize == 1;
        }

        public Dictionary<int, T> SelectedItems
        {
            get { return selectedItems; }
            set { selectedItems = value; }
        }

        private ActionResultDescriptor actionResult;
        public ActionResultDescriptor ActionResult
        {
            get { return actionResult; }
            set { actionResult = value; }
        }

        public void AddControl(Control control)
        {
            this.Controls.Add(control);
        }

        #region IRowCollection<T> Members

        /// <summary>
        /// Modify adds the id to EditedItems; any other mode removes it and, for the new-row
        /// placeholder id, also drops the placeholder row. RowModeChanged is raised in both cases.
        /// </summary>
        public void SetRowMode(int? id, GridRowMode mode)
        {
            if (GridRowMode.Modify.Equals(mode))
            {
                EditedItems.Add(id);
            }
            else
            {
                EditedItems.Remove(id);
                if (Config.NewItemID.Equals(id) && id.HasValue)
                {
                    RemoveNewRow();
                }

            }
            FireRowModeChangedEvent(id, mode);
        }


        public GridRowMode GetRowMode(int? id)
        {
            // Only two modes result: Modify for ids in EditedItems, View for all others.
            GridRowMode value;
            if (EditedItems.Contains(id))
            {
                value = GridRowMode.Modify;
            }
            else
            {
                value = GridRowMode.View;
            }
            return value;
        }

        public string ValidationRuleSet { get; set; }

        /// <summary>
        /// The group name is ClientID, then the configured prefix, then the id, so validators of
        /// different rows and different grids stay apart. A null id gives ClientID plus the prefix
        /// only.
        /// </summary>
        public string GetValidationGroupName(int? id)
        {
            string value;
            if (id.HasValue)
            {
                value = ClientID + Config.GridViewInplaceValidationGroupPrefix + id;
            }
            else
            {
                value = ClientID + Config.GridViewInplaceValidationGroupPrefix;
            }
            return value;
        }

        public string GetInputID(IBusinessObject item, string propertyName)
        {
            // The property name joined with the primary key, for example "Name" and 12 give
            // "Name12"; a null key gives the property name alone.
            return propertyName + item.PrimaryKeyValue;
        }

        #endregion

        #region IGridControl Members

        /// <summary>
        /// Descending only when the stored map has the column and holds false for it; the map is
        /// filled during OnInit by InitializeColumnsSortDirections.
        /// </summary>
        public SortDirection GetSortDirection(string columnName)
        {
            SortDirection result = SortDirection.Ascending;
            if (SortDirections.ContainsKey(columnName) && !SortDirections[columnName])
            {
                result = SortDirection.Descending;
            }
            return result;
        }

        /// <summary>
        /// True when no property name is configured; otherwise the item's property value is
        /// converted with BoolValue. IsSelectable and IsDeleteable follow the same rule.
        /// </summary>
        public bool IsClickable(IBusinessObject item)
        {
            bool value = true;
            if (!string.IsNullOrEmpty(ClickablePropertyName))
            {
                value = item.GetProperty(ClickablePropertyName).BoolValue();
            }
            return value;
        }

        public bool IsSelectable(IBusinessObject item)
        {
            bool value = true;
            if (!string.IsNullOrEmpty(SelectablePropertyName))
            {
                value = item.GetProperty(SelectablePropertyName).BoolValue();
            }
            return value;

        }

        public bool IsDeleteable(IBusinessObject item)
        {
            bool value = true;
            if (!string.IsNullOrEmpty(DeleteablePropertyName))
            {
                value = item.GetProperty(DeleteablePropertyName).BoolValue();
            }
            return value;
        }

        #endregion

        #region IValidationProviderManager<string> Members

        public IValidationProvider ValidatorProvider { get; set; }
        /// <summary>
        /// Validators are attached to the edited rows' inputs first. Then only validators in the
        /// row's group are run, found under this control through PageManager. The &amp;= does not
        /// short-circuit, so every validator in the group runs even after one fails. The result is
        /// also stored in IsValid.
        /// </summary>
        public bool Validate(int? id)
        {
            InitializeEditableRowsValidators();
            bool isValid = true;
            var validationGroupName = GetValidationGroupName(id);
            foreach(var validator in PageManager.GetControls<IGroupValidator>(this, typeof(IControlContainer)))
            {
                if (validationGroupName.Equals(validator.ValidationGroup))
                {
                    validator.Validate();
                    isValid &= validator.IsValid;
                }
            }
            IsValid = isValid;
            return isValid;
        }
        #endregion

        /// <summary>
        /// Saves item which is in inplace edit mode.
        /// </summary>
        /// <param name="id">Identifyer of item which should be saved.</param>
        /// <returns>Information about command status.</returns>
        public virtual CommandResultInfo Save(int? id)
        {
            // Returns an Error result without saving when the id is not on the current page.
            var item = FindItem(id);
            var commandResult = new CommandResultInfo(CommandResults.Error);
            if (item != null)
            {
                // Each input column's control for this row is read back into the item before
                // saving.
                foreach (var uneditableColumnPropertyName in ((IRowCollection<T>)this).InputRowMap)
                {
                    var input = uneditableColumnPropertyName.Value.GetControl(item.PrimaryKeyValue);
                    InputsUtility.ReadControlData(item, input);
                }

                if (id.Equals(Config.NewItemID))
                {
                    // The placeholder id is replaced with null so the item no longer carries it
                    // when it is saved.
                    item.PrimaryKeyValue = null;
                }
                SetExtendedValues(item);
                commandResult = item.Save();

                if (commandResult.IsSuccess)
                {
                    // On success the saved item replaces its row on the page, or is appended,
                    // through UpdateItem.
                    UpdateItem(item);
                    ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.SuccessfulMessage);
                    FireItemSavedEvent(item);
                }
                else
                {
                    ActionResult = new ActionResultDescriptor(ActionResults.Error, string.Format(messages.SomeErrorMessageTemplate, SupportEmail));
                }
            }
            return commandResult;
        }

        /// <summary>
        /// Empty hook, called just before item.Save; overrides can set values that no input column
        /// covers.
        /// </summary>
        public virtual void SetExtendedValues(T item)
        {

        }

        #region Event Hendlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The markup parser fills the lists through the getters only, so the setters' work is done here.
            Columns = columns;
            // OnInit's order matters: the setters run first because they set each column's
            // ActionPattern, and the handlers registered below are keyed by that pattern.
            ActionColumns = actionColumns;
            InputRow = inputRow;
            this.ItemClicked += ItemActivateHandler;
            this.RowModeChanged += RowModeChangedHandler;

            AddHandler(Config.ChangeSortActionPattern, ChangeSortHandler);
            AddHandler(Config.ItemClickActionPattern, ItemClickHandler);
            foreach (var column in Columns)
            {
                AddHandler(column.ActionPattern, column.ColumnClickHandler);
            }
            foreach (var column in ActionColumns)
            {
                AddHandler(column.ActionPattern, column.ColumnClickHandler);
            }

            // Only a first, non-postback request clears the remembered clicked item.
            if (!Page.IsPostBack)
            {
                ActiveItem = null;
            }

            // The selection is parsed from the stored Items before the edit inputs are rebuilt.
            // Those inputs are recreated on every request so the controls exist again when the
            // page posts back.
            ParseSelectedItemsFromRequest();

            InitializeEditableRows();
            InitializeColumnsSortDirections();
        }

        /// <summary>
        /// The renderer is ensured before any data work. On postbacks that are not forced, the grid
        /// keeps the Items already held in state instead of querying again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Renderer == null)
            {
                Renderer = DefaultRenderer;
            }
            if (!IsPostBack || IsForceDataBind)
            {
                RetrieveData();
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Clicking the current sort column flips its stored direction. Clicking another column
        /// makes it the only active one, and every column takes its stored direction unchanged. The
        /// header is then stored as SortColumn and the data is reloaded, so the Order getter picks
        /// that column's Order. For example, sorted by Name ascending, a click on Name gives
        /// descending, and a click on Date makes Date active in its stored direction.
        /// </summary>
        protected void ChangeSortHandler(Dictionary<string, string> args)
        {
            if (args.ContainsKey(Config.ChangeSortActionColumnKey))
            {
                var headerName = args[Config.ChangeSortActionColumnKey];
                if (headerName.Equals(SortColumn) && SortDirections.ContainsKey(headerName))
                {
                    SortDirections[headerName] = !SortDirections[headerName];

                    InitializeColumnsSortDirections();
                }
                else
                {
                    foreach (var column in columns)
                    {
                        column.IsActiveInSort = column.Header.Equals(headerName);
                        column.IsAscending = SortDirections[column.Header];
                    }
                }
                SortColumn = headerName;

                RetrieveData();
            }
        }

        protected virtual void ItemClickHandler(Dictionary<string, string> args)
        {
            if (args.ContainsKey(Config.ItemClickActionIDKey))
            {
                string id = args[Config.ItemClickActionIDKey];

                // The entity is loaded by id through Factory<T>, not taken from Items, and is then
                // passed to the ItemClicked listeners.
                FireItemClickEvent(Factory<T>.Current.GetByID(id));
            }
        }

        public override IControlRenderer Renderer
        {
            get
            {
                return base.Renderer;
            }
            // Any renderer that does not implement IGridViewRenderer<T> is refused with
            // ArgumentException; an accepted one is given this grid before it is stored.
            set
            {
                var gridRenderer = value as IGridViewRenderer<T>;
                if (gridRenderer == null)
                {
                    throw new ArgumentException("Renderer for GridView<T> should implement IGridViewRenderer<T>.");
                }
                gridRenderer.Grid = this;
                base.Renderer = value;
            }
        }

        #endregion

        /// <summary>
        /// Scans the posted form for keys that start with SelectedControlPrefix, parses the rest as
        /// an integer id and walks a single Items enumerator forward to the row with that key. The
        /// enumerator is shared across keys and never rewinds, so a row is found only when checkbox
        /// keys arrive in the same order as the rows; once past the end, Current is null and no
        /// more rows are added.
        /// </summary>
        private void ParseSelectedItemsFromRequest()
        {
            SelectedItems.Clear();
            var data = Items.GetEnumerator();
            data.MoveNext();
            foreach (var item in Request.Form)
            {
                var key = (string)item;
                int value;
                if (!string.IsNullOrEmpty(key) && key.StartsWith(SelectedControlPrefix) && int.TryParse(key.Replace(SelectedControlPrefix, string.Empty), out value))
                {
                    while (((data.Current != null)) && !value.Equals(data.Current.PrimaryKeyValue))
                    {
                        data.MoveNext();
                    }
                    if ((data.Current != null) && !value.ToString().Equals(data.Current.PrimaryKeyValue))
                    {
                        SelectedItems.Add(value, data.Current);
                    }
                }

            }
        }

        /// <summary>
        /// On the first call, when no map is stored, the SortColumn column is marked active with a
        /// direction from DefaultSortDirection, and every other column is ascending. Headers are
        /// dictionary keys, so two columns with one header make Add throw. Later calls mark the
        /// SortColumn column active and restore each stored direction.
        /// </summary>
        protected virtual void InitializeColumnsSortDirections()
        {
            var sortDirections = SortDirections;
            if (sortDirections == null)
            {
                sortDirections = new Dictionary<string, bool>(columns.Count);
                foreach (var column in columns)
                {
                    if (column.Header.Equals(SortColumn))
                    {
                        column.IsActiveInSort = true;
                        column.IsAscending = SortDirection.Ascending.Equals(DefaultSortDirection);
                    }
                    else
                        column.IsAscending = true;
                    sortDirections.Add(column.Header, column.IsAscending);
                }
                SortDirections = sortDirections;
            }
            else
            {
                foreach (var column in columns)
                {
                    if (column.Header.Equals(SortColumn))
                    {
                        column.IsActiveInSort = true;
                    }
                    if (sortDirections.ContainsKey(column.Header))
                    {
                        column.IsAscending = sortDirections[column.Header];
                    }
                }
            }
        }

        private void ItemActivateHandler(object sender, EventArgs<T> e)
        {
            this.ActiveItem = e.Item;
        }

        string SortColumn
        {
            // The stored header when one exists, else DefaultSortColumn.
            get
            {
                string value;

                if (StateContainsItem<string>(Config.SortColumnSessionKey))
                {
                    value = LoadItem<string>(Config.SortColumnSessionKey);
                }
                else
                {
                    value = DefaultSortColumn;
                }

                return value;
            }
            set
            {
                SaveItem<string>(Config.SortColumnSessionKey, value);
            }
        }

        protected Dictionary<string, bool> SortDirections
        {
            // Maps each column header to true for ascending; null until
            // InitializeColumnsSortDirections first stores a map.
            get
            {
                Dictionary<string, bool> value = null;
                if (StateContainsItem<Dictionary<string, bool>>(Config.SortDirectionsSessionKey))
                {
                    value = LoadItem<Dictionary<string, bool>>(Config.SortDirectionsSessionKey);

                }
                return value;
            }
            set
            {
                SaveItem<Dictionary<string, bool>>(Config.SortDirectionsSessionKey, value);
            }
        }

        /// <summary>
        /// Runs a separate query that selects only primary keys for DisabledItemsCondition, with no
        /// start index or maximum count set. With no condition, the set stays empty.
        /// </summary>
        private void UpdateDisabledItems()
        {
            DisabledItems.Clear();

            if (DisabledItemsCondition != null)
            {
                SelectQuery query = new SelectQuery
                {
                    Where = DisabledItemsCondition
                };
                query.AddColumn(EntityInfo<T>.Current.PrimaryKey.PropertyName);
                var items = DataSource.GetItems(query);
                var set = new Set<int?>();
                foreach (var item in items)
                {
                    set.Add(item.PrimaryKeyValue);
                }
                DisabledItems = set;
            }
        }

        #region Build Select Query
        /// <summary>
        /// SelectColumns is copied into the query. For example, page 2 with a page size of 20 gives
        /// StartIndex 40 and MaxCount 20.
        /// </summary>
        private SelectQuery BuildSelectQuery()
        {
            return new SelectQuery()
            {                
                Columns = new List<IColumn>(SelectColumns),
                Where = Condition,
                Order = Order,
                StartIndex = (CurrentPage * PageSize),
                MaxCount = PageSize
            };
        }
        #endregion

        /// <summary>
        /// Passes false, so item values are not copied into the rebuilt inputs on this path.
        /// </summary>
        private void InitializeEditableRows()
        {
            foreach (var item in Items)
            {
                if (GetRowMode(item.PrimaryKeyValue).Equals(GridRowMode.Modify))
                {
                    InitializeEditableRow(item, false);
                }
            }
        }

        /// <summary>
        /// Each input of each edited row gets the same group name that Validate filters by, then
        /// has validators attached.
        /// </summary>
        private void InitializeEditableRowsValidators()
        {
            foreach (var item in Items)
            {
                if (GetRowMode(item.PrimaryKeyValue).Equals(GridRowMode.Modify))
                {
                    foreach (var uneditableColumnPropertyName in InputRowMap)
                    {
                        var input = uneditableColumnPropertyName.Value.GetControl(item.PrimaryKeyValue);

                        input.ValidationGroup = GetValidationGroupName(item.PrimaryKeyValue);
                        InitializeValidators(input);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a provider. An empty ValidationRuleSet is filled from the
        /// provider's default and kept for later calls. Only inputs whose template IsForSave get
        /// validators, and each validator's display name comes from FieldStrings when the property
        /// is listed there.
        /// </summary>
        private void InitializeValidators(IRichInput input)
        {
            if (ValidatorProvider != null)
            {
                if (string.IsNullOrEmpty(ValidationRuleSet))
                {
                    ValidationRuleSet = ValidatorProvider.DefaultRuleset;
                }
                if (input.Template.IsForSave)
                {
                    foreach (var validator in ValidatorProvider.GetValidators(input.Template.PropertyName, ValidationRuleSet))
                    {
                        if (entityConfig != null && !string.IsNullOrEmpty(input.Template.PropertyName) && entityConfig.FieldStrings.ContainsKey(input.Template.PropertyName))
                        {
                            validator.DisplayName = entityConfig.FieldStrings[input.Template.PropertyName];
                        }
                        input.Template.Validators.Add(validator);
                    }
                }
            }
        }

        /// <summary>
        /// Entering Modify builds the row's inputs and copies the item's values into them, unlike
        /// the rebuild in OnInit; if the id is not on the page, nothing is built.
        /// </summary>
        private void RowModeChangedHandler(object sender, GridRowModeChangeEventArgs e)
        {
            if (GridRowMode.Modify.Equals(e.Mode))
            {
                var itemInEditMode = FindItem(e.Id);
                InitializeEditableRow(itemInEditMode, true);
            }
        }

        private void InitializeEditableRow(T item, bool shouldCopyPropertiesFromItem)
        {
            if (item != null)
            {
                foreach (var uneditableColumnPropertyName in InputRowMap)
                {
                    InitializeInputControl(item, uneditableColumnPropertyName.Value, uneditableColumnPropertyName.Key, shouldCopyPropertiesFromItem);
                }
            }
        }

        /// <summary>
        /// The input's ID comes from the map key, the view property name, while its template is
        /// bound to the column's PropertyName and to the item. The column then initializes the
        /// input and adds it to the grid, and the item's values are copied in only when requested.
        /// </summary>
        private void InitializeInputControl(T item, InputColumn column, string uneditableColumnPropertyName, bool shouldCopyPropertiesFromItem)
        {
            var input = column.GetControl(item.PrimaryKeyValue);

            input.ID = GetInputID(item, uneditableColumnPropertyName);
            input.Template.PropertyName = column.PropertyName;

            input.Template.Entity = item;
            if (entityConfig != null && !string.IsNullOrEmpty(input.Template.PropertyName) && entityConfig.FieldStrings.ContainsKey(input.Template.PropertyName))
            {
                input.Template.DisplayName = entityConfig.FieldStrings[input.Template.PropertyName];
            }
            column.InitializeInput(input, item);
            column.AddToContainer(this, input);


            if (shouldCopyPropertiesFromItem)
            {
                InitializeControl(item, input);
            }
        }

        /// <summary>
        /// Properties already selected and properties that are not database fields are skipped, so
        /// computed properties never reach the query.
        /// </summary>
        private void AddSelectColumnByProperty(string property)
        {
            if (!selectColumnsProperties.Contains(property) && EntityInfo<T>.Current[property].IsDBField)
            {
                selectColumns.Add(EntityInfo<T>.Current[property].GetSelectColumn());
                selectColumnsProperties.Add(property);
            }
        }

        public void FireItemClickEvent(T item)
        {
            // The delegate is copied to a local before the null check, so a listener removed
            // between the check and the call cannot cause a null invocation; the other Fire
            // methods do the same.
            EventHandler<EventArgs<T>> itemClickHanlder = this.ItemClicked;
            if (itemClickHanlder != null)
            {
                itemClickHanlder(this, new EventArgs<T>(item));
            }
        }

        public void FireItemSavedEvent(T item)
        {
            EventHandler<EventArgs<T>> itemSavedHanlder = this.ItemSaved;
            if (itemSavedHanlder != null)
            {
                itemSavedHanlder(this, new EventArgs<T>(item));
            }
        }

        public void FireDataRetrievingEvent()
        {
            EventHandler dataRetrivingHanlder = this.DataRetriving;
            if (dataRetrivingHanlder != null)
            {
                dataRetrivingHanlder(this, EventArgs.Empty);
            }
        }

        public void FireDataRetrievedEvent()
        {
            EventHandler dataRetrievedHanlder = this.DataRetrieved;
            if (dataRetrievedHanlder != null)
            {
                dataRetrievedHanlder(this, EventArgs.Empty);
            }
        }

        public void FireRowModeChangedEvent(int? id, GridRowMode mode)
        {
            EventHandler<GridRowModeChangeEventArgs> rowModeChangedHanlder = this.RowModeChanged;
            if (rowModeChangedHanlder != null)
            {
                rowModeChangedHanlder(this, new GridRowModeChangeEventArgs(id, mode));
            }
        }

        public bool ContainsNewRow()
        {
            // True when the placeholder row for a new item is on the current page.
            return FindItem(Config.NewItemID) != null;
        }

        public void AddNewRow()
        {
            AddRow(new T { PrimaryKeyValue = Config.NewItemID, IsNew = true });
        }

        /// <summary>
        /// A null item is ignored. An item with a null or non-positive key is new and gets the
        /// placeholder id, and a new item is refused while a placeholder row exists. If the last
        /// page has room, the grid moves there and Count grows; otherwise it opens an empty extra
        /// page. Example: Count 40 with a page size of 20 gives 2 pages, and 40 &gt;= 41 fails, so
        /// Items is cleared, Count becomes 41 and the page becomes 2. An empty grid gives Count 1
        /// on page 0.
        /// </summary>
        public void AddRow(T item)
        {
            if(item == null)
                return;
            var isNewItem = item.PrimaryKeyValue == null || item.PrimaryKeyValue <= 0; 
            if (!ContainsNewRow() || !isNewItem)
            {
                if (isNewItem)
                {
                    item.PrimaryKeyValue = Config.NewItemID;
                    item.IsNew = true;
                }
                if (PageCount*PageSize >= Count + 1)
                {
                    if (CurrentPage != PageCount - 1)
                    {
                        CurrentPage = PageCount - 1;
                        // RetrieveData reloads Count, so the increment below counts the added row
                        // on top of the fresh total.
                        RetrieveData();
                    }
                    Count++;
                }
                else
                {
                    Items.Clear();
                    Count++;
                    CurrentPage = PageCount - 1;
                }

                Items.Add(item);
                // The placeholder id is put into Modify mode, which raises RowModeChanged and
                // builds the inputs.
                SetRowMode(Config.NewItemID, GridRowMode.Modify);
            }
        }

        /// <summary>
        /// Relies on the placeholder being the last row, where AddRow appends it. When the page
        /// becomes empty, the grid steps back a page and reloads; from page 0 the CurrentPage
        /// getter clamps the stored -1 back to 0.
        /// </summary>
        public void RemoveNewRow()
        {
            if (ContainsNewRow())
            {
                Items.RemoveAt(Items.Count - 1);
                Count -= 1;
                if (Items.Count == 0)
                {
                    CurrentPage -= 1;
                    RetrieveData();
                }
            }
        }

        /// <summary>
        /// Linear search over the current page only, by PrimaryKeyValue; returns null when the id
        /// is not on this page.
        /// </summary>
        public T FindItem(int? id)
        {
            foreach (var item in Items)
            {
                if (item.PrimaryKeyValue.Equals(id))
                {
                    return item;
                }
            }
            return null;
        }
    }

}
