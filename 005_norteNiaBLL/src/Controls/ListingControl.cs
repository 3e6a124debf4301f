/*
 * Wraps a GridView<T> as a listing, with most members forwarding straight to Grid, so Grid must be
 * assigned before any is used. OnInit gives the grid a FactoryDataSource, links the optional
 * paginator, page-size changer and filters to it, and registers the search action. At prerender
 * the filter area is shown only when rows exist beyond a new-entry row, and only while no
 * non-default filter is applied. A search resets paging to the first page and refreshes.
 */
using System;
using System.Collections.Generic;
using norteNia.Controls;
using norteNia.Controls.Collections;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Filters;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.EventArguments;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Constants;

namespace norteNia.BLL.Controls
{
    public class ListingControl<T> : BaseControl, ICollectionEditorControl<T>, ICollectionControl<T>, IActionResultSource, ICountable
        where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// Grid is used without null checks; the paginator, page-size changer and filters are
        /// optional and checked in OnInit.
        /// </summary>
        public GridView<T> Grid;
        protected PageSizeChanger PageSize;
        protected Paginator GridPaginator;
        protected FiltersArea Filters;
        
        public bool IsColumnsClickable
        {
            get
            {
                // Starts true and ANDs each column, so it is true only when every column is
                // clickable, and also true for a grid with no columns.
                bool result = true;
                foreach (GridColumn column in Grid.Columns)
                    result = result && column.IsClickable;

                return result;
            }
            set
            {
                foreach (GridColumn column in Grid.Columns)
                    column.IsClickable = value;
            }
        }

        public bool ShowActionColumns
        {
            get { return Grid.ShowActionColumns; }
            set { Grid.ShowActionColumns = value; }
        }

        public List<T> CurrentItems
        {
            get { return Grid.Items; }
        }

        public string SelectablePropertyName
        {
            get { return Grid.SelectablePropertyName; }
            set { Grid.SelectablePropertyName = value; }
        }

        public Dictionary<int, T> SelectedItems
        {
            get { return Grid.SelectedItems; }
        }

        public T ActiveItem
        {
            get { return Grid.ActiveItem; }
            set { Grid.ActiveItem = value; }
        }

        public ICriterion DefaultCondition
        {
            get { return Grid.DefaultCondition; }
            set { Grid.DefaultCondition = value; }
        }

        public ICriterion Condition
        {
            get { return Grid.Condition; }
            set { Grid.Condition = value; }
        }

        public bool IsForceDataBind
        {
            get { return Grid.IsForceDataBind; }
            set { Grid.IsForceDataBind = value; }
        }

        public string DeleteConfirmationScript
        {
            get { return Grid.DeleteConfirmationScript; }
        }

        public bool ShowCheckBoxColumn
        {
            get { return Grid.ShowCheckBoxColumn; }
            set { Grid.ShowCheckBoxColumn = value; }
        }

        public void AddViewItemClickListener(EventHandler<EventArgs<T>> listener)
        {
            Grid.ItemClicked += listener;
        }

        public void AddEditItemClickListener(EventHandler<EventArgs<T>> listener)
        {
            // Edit-click listeners attach only when the grid is a DetailsGridView<T>; for other
            // grids the listener is dropped without notice.
            if (Grid is DetailsGridView<T>)
                ((DetailsGridView<T>) Grid).ItemDetailsClicked += listener;
        }

        public void AddDataRetrievingListener(EventHandler listener)
        {
            Grid.DataRetriving += listener;
        }

        public CommandResultInfo DeleteSelectedItems()
        {
            return Grid.DeleteSelectedItems();
        }

        public void RetrieveData()
        {
            Grid.RetrieveData();
        }

        /// <summary>
        /// Adding and removing change only the grid's in-memory list; nothing is saved.
        /// </summary>
        public void AddItem(T item)
        {
            Grid.Items.Add(item);
        }

        public void RemoveItem(T item)
        {
            Grid.Items.Remove(item);
        }

        public bool UpdateItem(T entity)
        {
            return Grid.UpdateItem(entity);
        }

        public bool OnePerPage
        {
            // Ignored for listing control - no paging
            set { }
        }

        public int Count
        {
            get { return Grid.Count; }
            set { Grid.Count = value; }
        }

        public int CountOfNotNewItems
        {
            get
            {
                // A pending new row is included in Grid.Count and subtracted here: a count of 5
                // with a new row gives 4.
                if (Grid.ContainsNewRow()) return Grid.Count - 1;

                return Grid.Count;
            }
        }

        public void AddDataRetrievedListener(EventHandler listener)
        {
            Grid.DataRetrieved += listener;
        }

        public ActionResultDescriptor ActionResult
        {
            get { return Grid.ActionResult; }
            set { Grid.ActionResult = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            // The data source and the paginator, page-size and filter links are all set before
            // base.OnInit runs.
            Grid.DataSource = new FactoryDataSource<T>();

            if (GridPaginator != null)
                GridPaginator.PageableControl = Grid;
            if (PageSize != null) PageSize.PageableControl = Grid;

            if (Filters != null)
            {
                // Each filter gets the grid's entity configuration.
                foreach (IFilterControl filter in Filters.Filters)
                    filter.EntityConfig = Grid.EntityConfig;
                
                Filters.FilteredControl = Grid;
                AddHandler(actions.Search, SearchHandler);
                // The key joins the entity type name with a configured suffix, so each entity type
                // keeps separate filter state; a type named Customer gives "Customer" followed by
                // that suffix.
                Filters.StateKey = typeof (T).Name + Core.Config.Constants.Config<BllConstants>.Current.FiltersStateKey;
            }

            base.OnInit(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Visibility is adjusted only while unfiltered; once a non-default condition is
            // applied the filters keep their current state even if the result is empty.
            if (Filters != null)
                if (Condition == null || Condition.Equals(DefaultCondition))
                    Filters.Visible = CountOfNotNewItems > 0;
        }

        private void SearchHandler(Dictionary<string, string> args)
        {
            // Setting page 0 before refreshing makes each new search start from the first page.
            GridPaginator.PageableControl.CurrentPage = 0;
            GridPaginator.PageableControl.Refresh();
        }
    }
}
