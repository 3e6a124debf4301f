/*
 * Exposes a TreeView<T> through the same collection-editor interfaces as the grid listing,
 * forwarding nearly every member to Tree, which must be assigned before use. OnInit links the
 * optional filter area and action-result view to the tree. There is no paginator here, and the
 * tree adds checkbox options for child nodes. CurrentItems come from the tree model's
 * GetNonChildValues call, not from a flat item list.
 */
using System;
using System.Collections.Generic;
using norteNia.Controls;
using norteNia.Controls.Filters;
using norteNia.Controls.Collections;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Controls.Messages;

namespace norteNia.BLL.Controls
{
    public class TreeControl<T> : BaseControl, ICollectionEditorControl<T>, ICollectionControl<T>, IActionResultSource, ICountable
        where T : class, IBusinessObject, new()
    {
        public TreeView<T> Tree;
        protected FiltersArea Filters;
        /// <summary>
        /// This field is a view; the IActionResultSource member of the same name is implemented
        /// explicitly below and reads the tree's descriptor.
        /// </summary>
        protected ActionResultView ActionResult;

        public bool IsTreeItemClickable
        {
            get
            {
                return Tree.IsTreeItemClickable;
            }
            set
            {
                Tree.IsTreeItemClickable = value;
            }
        }

        /// <summary>
        /// Always returns an empty string and discards any assigned value.
        /// </summary>
        public string DefaultFilterExpression
        {
            get { return String.Empty; }
            set { }
        }

        public bool SelectChildCheckboxes
        {
            get { return Tree.SelectChildCheckboxes; }
            set { Tree.SelectChildCheckboxes = value; }
        }

        public bool DisableChildCheckboxes
        {
            get { return Tree.DisableChildCheckboxes; }
            set { Tree.DisableChildCheckboxes = value; }
        }

        public bool ShowActionColumns
        {
            get { return Tree.ShowActionColumns; }
            set { Tree.ShowActionColumns = value; }
        }

        public bool OnePerPage
        {
            get { return Tree.OnePerPage; }
            set { Tree.OnePerPage = value; }
        }

        #region | Event handlers |

        protected override void OnInit(EventArgs e)
        {
            if (Filters != null) Filters.FilteredControl = Tree;
            // The view reads its result directly from the tree, not from this control.
            if (ActionResult != null)
                ActionResult.ActionResultSource = Tree;
            base.OnInit(e);
        }

        #endregion | Event handlers |

        public void AddViewItemClickListener(EventHandler<EventArgs<T>> listener)
        {
            Tree.ItemClicked += listener;
        }
        
        public void AddEditItemClickListener(EventHandler<EventArgs<T>> listener)
        {
            Tree.ItemDetailsClicked += listener;
        }
        
        public ICriterion DefaultCondition
        {
            get { return Tree.DefaultCondition; }
            set { Tree.DefaultCondition = value; }
        }

        public ICriterion Condition
        {
            get { return Tree.Condition; }
            set { Tree.Condition = value; }
        }
        
        public void AddDataRetrievingListener(EventHandler listener)
        {
            Tree.DataRetriving += listener;
        }

        public void AddDataRetrievedListener(EventHandler listener)
        {
            Tree.DataRetrieved += listener;
        }
        
        public Dictionary<int, T> SelectedItems
        {
            get { return Tree.SelectedItems; }
        }

        public T ActiveItem
        {
            get { return Tree.ActiveItem; }
            set { Tree.ActiveItem = value; }
        }

        public CommandResultInfo DeleteSelectedItems()
        {
            return Tree.DeleteSelectedItems();
        }

        public void AddItem(T item)
        {
            Tree.AddItem(item);
        }

        public void RemoveItem(T item)
        {
            Tree.RemoveItem(item);
        }

        public string DeleteConfirmationScript
        {
            get { return Tree.DeleteConfirmationScript; }
        }

        public bool ShowCheckBoxColumn
        {
            get { return Tree.ShowCheckBoxColumn; }
            set { Tree.ShowCheckBoxColumn = value; }
        }

        public int Count
        {
            // Read-only here, unlike the listing's Count.
            get { return Tree.Count; }
        }

        public void RetrieveData()
        {

            Tree.RetrieveData();
        }

        public bool UpdateItem(T entity)
        {
            return Tree.UpdateItem(entity);
        }

        public List<T> CurrentItems
        {
            get { return Tree.TreeModel.GetNonChildValues(0); }
        }

        public string SelectablePropertyName
        {
            get { return Tree.SelectablePropertyName; }
            set { Tree.SelectablePropertyName = value; }
        }

        public bool IsForceDataBind
        {
            get { return Tree.IsForceDataBind; }
            set { Tree.IsForceDataBind = value; }
        }

        public int CountOfNotNewItems
        {
            // Returns Count unchanged; no new-row adjustment is made, unlike the listing.
            get { return Count; }
        }
        
        /// <summary>
        /// Explicit implementation avoids a name clash with the ActionResult view field; callers
        /// reach it only through an IActionResultSource reference.
        /// </summary>
        ActionResultDescriptor IActionResultSource.ActionResult
        {
            get { return Tree.ActionResult; }
            set { Tree.ActionResult = value; }
        }
    }
}
