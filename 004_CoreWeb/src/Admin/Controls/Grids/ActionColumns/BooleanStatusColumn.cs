/*
 * Abstract grid column that shows a yes/no state of each row as an empty div, styled by a CSS
 * class and tooltip, and toggles that state on click. Subclasses define how to load a row by ID,
 * read the state and write it. Saving goes through SaveItem, which subclasses may override. A
 * click loads the item, inverts the state, saves it and reloads the grid rows.
 */
using System.Web;
using System.Web.UI;
using norteNia.Controls;
using norteNia.Controls.Collections;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Core.Commands;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
    public abstract class BooleanStatusColumn<T> : GridColumn
        where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// Class and tooltip values default to empty, and an empty tooltip adds no tooltip at all.
        /// </summary>
        private string enabledCssClass = string.Empty;
        private string disabledCssClass = string.Empty;
        private string enabledToolTip = string.Empty;
        private string disabledTooltip = string.Empty;

        protected abstract T GetItemByID(int? id);
        protected abstract bool IsChecked(T item);
        protected abstract void UpdateItemState(T item, bool value);

        public string EnabledCssClass
        {
            get { return enabledCssClass; }
            set { enabledCssClass = value; }
        }

        public string DisabledCssClass
        {
            get { return disabledCssClass; }
            set { disabledCssClass = value; }
        }

        public string EnabledToolTip
        {
            get { return enabledToolTip; }
            set { enabledToolTip = value; }
        }

        public string DisabledTooltip
        {
            get { return disabledTooltip; }
            set { disabledTooltip = value; }
        }

        public override bool IsActive(IBusinessObject item)
        {
            return true;
        }

        public override bool IsClickable
        {
            get { return true; }
        }

        public override bool IsOrderingAvailable
        {
            get { return false; }
        }

        public override void ColumnClickHandler(int id)
        {
            // Rows not in view mode, such as rows being edited, ignore the click.
            if (RowCollection.GetRowMode(id) != GridRowMode.View)
                return;
            var item = GetItemByID(id);
            var state = IsChecked(item);
            UpdateItemState(item, !state);
            SaveItem(item);
            // Reloads the rows, so the column renders the stored state after the toggle.
            RowCollection.RetrieveData();
        }

        /// <summary>
        /// The default save goes through the generic factory for T.
        /// </summary>
        protected virtual CommandResultInfo SaveItem(T item)
        {
            return Factory<T>.Current.Save(item);
        }

        private string GetToolTip(bool rowEnabled)
        {
            if (rowEnabled)
                return enabledToolTip;
            return disabledTooltip;
        }

        private string GetCssClass(bool rowEnabled)
        {
            if (rowEnabled)
                return enabledCssClass;
            return disabledCssClass;
        }

        public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
        {
            T targetItem;
            // Stored rows are reloaded by primary key, one lookup per rendered row, so the div
            // shows the persisted state. A new row is used as given, and if it is not a T the
            // state counts as unchecked.
            if (!item.IsNew)
                targetItem = GetItemByID(item.PrimaryKeyValue);
            else
                targetItem = item as T;

            bool isChecked;
            if (targetItem != null)
                isChecked = IsChecked(targetItem);
            else isChecked = false;

            string toolTip = GetToolTip(isChecked);
            string cssClass = GetCssClass(isChecked);

            // A tooltip is attached only to an active cell with non-empty text, and only when the
            // application has a tooltip provider.
            if (isActive && !string.IsNullOrEmpty(toolTip)
                && ApplicationInstance.Instance.ToolTipProvider != null)
                ApplicationInstance.Instance.ToolTipProvider.AddToolTip(writer, toolTip);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
    }
}
