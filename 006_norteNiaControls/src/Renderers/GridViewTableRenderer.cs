/*
 * Renders a page of a GridView<T> as an HTML table: a hidden field listing the selected keys, a
 * header row, then one row per item. Each row can carry a checkbox and a number cell, followed by
 * data cells that become input controls for rows in modify mode, and one shared cell of action
 * links. The header and the rows emit their cells in the same order and skip invisible columns the
 * same way, which keeps cells aligned with their headers. GetOnClickScript builds the post-back,
 * confirmation or checkbox-click scripts for cells, and also supplies the Enter-key submit script
 * for editable inputs. Visible action columns and the save column are looked up once and cached
 * per renderer.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using norteNia.Controls.Collections.GridColumns;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs;
using norteNia.Controls.Utilities;
using norteNia.Controls.Collections;
using System.Web;
using norteNia.Controls.Collections.Config;

namespace norteNia.Controls.Renderers
{
    public class GridViewTableRenderer<T> : GridViewBaseRenderer<T>
        where T : class, IBusinessObject, new()
    {

        #region Properties


        /// <summary>
        /// Virtual so a subclass can supply another GridConfig; the derived properties below follow
        /// an override, but steps that read Config&lt;GridConfig&gt;.Current directly do not.
        /// </summary>
        public virtual GridConfig Config
        {
            get { return Config <GridConfig> .Current ; }
        }

        public string UpIconUri
        {
            // Plain concatenation of the application path and the configured icon path; no
            // separator is inserted between them.
            get { return ApplicationInstance.ApplicationPath + Config.UpIcon; }
        }

        public string DownIconUri
        {
            get { return ApplicationInstance.ApplicationPath + Config.DownIcon; }
        }

        public string CssClass
        {
            get { return Config.CssClass; }
        }

        public string ActiveRowCssClass
        {
            get { return Config.ActiveRowCssClass; }
        }

        public string InactiveRowCssClass
        {
            get { return Config.InactiveRowCssClass; }
        }

        public string InactiveAlternatingClass
        {
            // Used for even-numbered inactive rows; its value is read from AlternativeRowCssClass.
            get { return Config.AlternativeRowCssClass; }
        }

        public string InactiveRowMouseOverCssClass
        {
            get { return Config.InactiveRowMouseOverCssClass; }
        }

        public string ActiveRowMouseOverCssClass
        {
            get { return Config.ActiveRowMouseOverCssClass; }
        }

        public string HeaderClass
        {
            get  { return Config.HeaderCssClass; }
        }

        #endregion

        #region Implementation

        private SaveActionColumn SaveActionColumn
        {
            get
            {
                // A separate flag is needed because null is a valid result when there is no save
                // column, so a missing column is cached as well as a found one.
                if (!saveActionColumnSearched)
                {
                    saveActionColumn = GetSaveActionColumn();
                    saveActionColumnSearched = true;
                }
                return saveActionColumn;
            }
        }

        protected List<ActionColumn> VisibleActionColumns
        {
            get
            {
                // Filled on first access and reused for the renderer's lifetime, so later changes
                // to column visibility are not picked up. The loop reads Grid.ActionColumns
                // without a null check, so callers test it for null first.
                if (visibleActionColumns == null)
                {
                    visibleActionColumns = new List<ActionColumn>();
                    foreach (ActionColumn column in Grid.ActionColumns)
                        if (column.Visible)
                            visibleActionColumns.Add(column);
                }
                return visibleActionColumns;
            }

        }
        private SaveActionColumn saveActionColumn;

        private bool saveActionColumnSearched;
        List<ActionColumn> visibleActionColumns;

        public override void RenderControl(HtmlTextWriter writer)
        {
            // An empty grid renders only the no-items message: no state field, no header and no
            // table.
            if (Grid.Count == 0)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Span );
                writer.Write(messages.ThereAreNoItemsMessage);
                writer.RenderEndTag();
                return;
            }
            // The hidden selection field is written ahead of the table on every non-empty render.
            RenderStateFields(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            RenderHeader(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            RenderBody(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        protected virtual void RenderHeader(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // Header cells follow the same order as the cells in RenderRow: checkbox, number, data
            // columns, then actions.
            RenderCheckBoxColumnHeader(writer);
            RenderNumberColumnHeader(writer);
            foreach (GridColumn column in Grid.Columns)
                RenderDataColumnHeader(writer, column);
            RenderActionColumnsHeader(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }


        protected virtual void RenderCheckBoxColumnHeader(HtmlTextWriter writer)
        {
            if (!Grid.ShowCheckBoxColumn)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "th-check");
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "1%");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "cursor: default;");
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            // Name and id are the selection prefix plus the CheckAll suffix; each row checkbox
            // passes this same id to its own click script.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, Grid.SelectedControlPrefix + Config<GridConfig>.Current.CheckAll);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Grid.SelectedControlPrefix + Config<GridConfig>.Current.CheckAll);
            // The click pattern receives four arguments: the row checkbox prefix, the hidden
            // selection field id, the title field prefix and the key delimiter.
            writer.AddAttribute(
                HtmlTextWriterAttribute.Onclick, 
                String.Format(
                    Config <JSConstants>.Current.CheckAllByPrefixPattern, 
                    Grid.SelectedControlPrefix,
                    Grid.TitleControlPrefix + Config<GridConfig>.Current.ItemsToDelete,
                    Grid.TitleControlPrefix + Config<GridConfig>.Current.ItemTitle,
                    Config<GridConfig>.Current.ItemsToDeleteDelimeter)
                );
            // Pre-checked only when the page has items and every one of them is selected; the null
            // checks guard the call to CompareItemsToSelectedItems.
            if (Grid.Items != null && Grid.SelectedItems != null && Grid.Items.Count > 0 && CompareItemsToSelectedItems() )
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        protected virtual void RenderNumberColumnHeader(HtmlTextWriter writer)
        {
            if (Grid.ShowNumbersColumn) 
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Width, "1%");
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.Write("#");
                writer.RenderEndTag();
            }
        }

        protected virtual void RenderDataColumnHeader(HtmlTextWriter writer, GridColumn column)
        {
            if (!column.Visible)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, column.HeaderCssClass);
            // Zero means no width attribute; any other value is written as a percentage, e.g. 25
            // becomes 25%.
            if (column.Width != 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Width, column.Width + "%");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            // The column writes its own header content, given both sort icon paths and the grid's
            // sort-change reference for its header text.
            column.RenderHeader(writer, UpIconUri, DownIconUri, Grid.GetChangeSortReference(column.Header)); 
            writer.RenderEndTag();
        }

        protected virtual void RenderActionColumnsHeader(HtmlTextWriter writer)
        {
            // These are the same conditions RenderActionColumns uses, so the header cell exists
            // exactly when the row action cells do; ActionColumns is null-checked before
            // VisibleActionColumns is touched.
            if  (!Grid.ShowActionColumns || Grid.ActionColumns == null || VisibleActionColumns.Count == 0) 
                return;
            string cssClass = Config<GridConfig>.Current.ActionColumnsHeaderCssClass;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "1%");
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.Write(Config<GridConfig>.Current.ActionColumnsHeader);
            writer.RenderEndTag();
        }

        protected virtual void RenderStateFields(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, html.Hidden );
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Grid.TitleControlPrefix + Config<GridConfig>.Current.ItemsToDelete);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, Grid.TitleControlPrefix + Config<GridConfig>.Current.ItemsToDelete);
            // The value lists the selected keys joined by the configured delimiter; keys 5 and 9
            // with a comma delimiter give 5,9, because the format places argument 2, the
            // delimiter, between the text so far and the new key.
            if (Grid.SelectedItems.Count == 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Value, String.Empty);
            else 
            {
                string items = String.Empty;
                foreach (var item in Grid.SelectedItems)
                    if (String.IsNullOrEmpty(items))
                        items = item.Value.ToString();
                    else
                        items = String.Format("{0}{2}{1}", items, item.Value, Config<GridConfig>.Current.ItemsToDeleteDelimeter);
                writer.AddAttribute(HtmlTextWriterAttribute.Value, items);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
        
        protected virtual void RenderBody(HtmlTextWriter writer)
        {
            // Numbering continues across pages: with CurrentPage 2 and PageSize 10, the first row
            // is numbered 21.
            int index = Grid.CurrentPage * Grid.PageSize + 1;
            foreach (T item in Grid.Items)
            {
                RenderRow(writer, item, index);
                index++;
            }
        }

        protected virtual void RenderRow(HtmlTextWriter writer, T item, int rowIndex)
        {
            // A row is selectable only when the checkbox column is shown, the grid allows the
            // item, and the item's key is not in DisabledItems.
            bool isRowSelectable = Grid.ShowCheckBoxColumn && Grid.IsSelectable(item) && !Grid.DisabledItems.Contains(item.PrimaryKeyValue);
            bool isRowClickable = Grid.IsClickable (item);
            // Row attributes must be added before the Tr tag begins so that they attach to it.
            RenderRowStyles(writer, item.Equals (Grid.ActiveItem) , rowIndex);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // The header checkbox cell depends on the same flag, which keeps the columns aligned.
            if (Grid.ShowCheckBoxColumn)
                RenderCheckboxColumn(writer, item, isRowSelectable);
            RenderNumberColumn(writer, rowIndex);
            RenderColumns(writer, item, isRowSelectable, isRowClickable);
            RenderActionColumns(writer, item);
            writer.RenderEndTag();
        }

        protected virtual void RenderRowStyles(HtmlTextWriter writer, bool isActive, int index)
        {
            if (!isActive)
            {
                // Odd numbers use the inactive class and even numbers the alternating class, and
                // mouse-out restores that same class. Because row numbers are absolute, the
                // striping continues across pages.
                if (index % 2 != 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, InactiveRowCssClass);
                    writer.AddAttribute("onmouseout", String.Format(Config<JSConstants>.Current.SetClassPattern, InactiveRowCssClass));
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, InactiveAlternatingClass);
                    writer.AddAttribute("onmouseout", String.Format(Config<JSConstants>.Current.SetClassPattern, InactiveAlternatingClass));
                }

                writer.AddAttribute("onmouseover", String.Format(Config<JSConstants>.Current.SetClassPattern, InactiveRowMouseOverCssClass));

            }
            else
            {
                // The active row uses its own classes for both hover and mouse-out, whatever its
                // parity.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, ActiveRowCssClass);
                writer.AddAttribute("onmouseout", String.Format(Config<JSConstants>.Current.SetClassPattern, ActiveRowCssClass));
                writer.AddAttribute("onmouseover", String.Format(Config<JSConstants>.Current.SetClassPattern, ActiveRowMouseOverCssClass));
            }

        }

        protected virtual void RenderCheckboxColumn(HtmlTextWriter writer,  T item, bool isRowSelectable)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "td-check");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Selectable rows get a hidden title field plus a working checkbox; other rows get a
            // disabled checkbox, so the cell always holds a checkbox.
            if (isRowSelectable)
            {
                // The title field name is the title prefix, the ItemTitle suffix and the primary
                // key, so key 42 ends the name with 42; the checkbox passes this name to its click
                // script.
                string itemTitleName = Grid.TitleControlPrefix + Config<GridConfig>.Current.ItemTitle + item.PrimaryKeyValue;
                RenderHiddenFieldInCheckBoxColumn(writer, item,  itemTitleName);
                RenderCheckboxInCheckBoxColumn(writer, item, itemTitleName);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

        }

        private void RenderHiddenFieldInCheckBoxColumn(HtmlTextWriter writer, T item, string itemTitleName)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, itemTitleName);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, itemTitleName);
            string title = item.ToString();
            // An item whose ToString is null or empty gets a hidden field with no value attribute.
            if (!String.IsNullOrEmpty(title))
                writer.AddAttribute(HtmlTextWriterAttribute.Value, title);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

        }

        private void RenderCheckboxInCheckBoxColumn(HtmlTextWriter writer, T item, string itemTitleName)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            // Name and id are the selection prefix plus the primary key; GetOnClickScript targets
            // this id when an inactive cell is clicked in a selectable row.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, Grid.SelectedControlPrefix + item.PrimaryKeyValue);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, Grid.SelectedControlPrefix + item.PrimaryKeyValue);
            writer.AddAttribute(
                HtmlTextWriterAttribute.Onclick, 
                String.Format(Config<JSConstants>.Current.CheckByPrefixPattern, Grid.SelectedControlPrefix, Grid.SelectedControlPrefix + Config<GridConfig>.Current.CheckAll, Grid.TitleControlPrefix + Config <GridConfig >.Current.ItemsToDelete, itemTitleName, Config<GridConfig>.Current.ItemsToDeleteDelimeter));
            // The checked state comes from the grid's selected keys, looked up by the key's Value.
            if (Grid.SelectedItems.ContainsKey(item.PrimaryKeyValue.Value))
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        protected virtual void RenderNumberColumn(HtmlTextWriter writer, int index)
        {
            if (Grid.ShowNumbersColumn)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write(index);
                writer.RenderEndTag();
            }
        }

        protected virtual void RenderActionColumns(HtmlTextWriter writer, T item)
        {
            if  (Grid.ActionColumns == null || !Grid.ShowActionColumns) 
                return;
            if (VisibleActionColumns.Count == 0)
                return;
            // All visible action columns share this one non-wrapping cell.
            writer.AddAttribute (HtmlTextWriterAttribute.Nowrap, "nowrap");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<GridConfig>.Current.ActionColumnsTableDataCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            string onClickScript;
            foreach (ActionColumn column in VisibleActionColumns)
            {
                // Action columns are always passed as clickable and never as selectable, so only
                // the column's own clickability and IsActive decide the script.
                onClickScript = GetOnClickScript(item, column, true, false);
                column.RenderValue(item, writer, onClickScript);
            }
            writer.RenderEndTag();
        }

        private string GetOnClickScript(T item, BaseColumn column, bool isClickable, bool isSelecteable)
        {
            string result = null;
            // Returns null unless both the row and the column are clickable.
            if (isClickable && column.IsClickable)
            {
                // When the column is inactive for this item, a selectable row instead gets a
                // script that clicks the row's checkbox, found by prefix plus key; otherwise the
                // result stays null.
                bool isActive = column.IsActive(item);
                if (isActive)
                {
                    // The column's action template is formatted with the primary key, e.g.
                    // template X{0} with key 42 gives X42, and then passed to the grid's post-back
                    // reference.
                    result = Grid.GetPostBackEventReference(String.Format(column.ActionTemplate, item.PrimaryKeyValue));
                    // Client-side code is placed before the post-back, and the confirmation wrap
                    // below is applied last, so the confirmation guards both.
                    if (!String.IsNullOrEmpty(column.ClientClick))
                        result = column.ClientClick + result;
                    if (column.NeedConfirmation)
                        result = String.Format(js.ConfirmationScriptTemplate, column.GetConfirmationText(item), result);
                }
                else if (isSelecteable)
                    result = String.Format(
                        Config <JSConstants>.Current.ForceInputControlClickScriptPattern,
                        Grid.SelectedControlPrefix + item.PrimaryKeyValue             
                    );

            }
            return result;
        }

        protected virtual void RenderColumns(HtmlTextWriter writer, T item, bool isRowSelectable, bool isRowClickable)
        {
            // Input cells are chosen per column; invisible columns are skipped on both paths,
            // since InputNeeded requires visibility and RenderColumn checks it.
            foreach (GridColumn column in Grid.Columns)
                if (InputNeeded(item, column))
                    RenderInputColumn(writer, item, column);
                else
                    RenderColumn(writer, item, column, isRowSelectable, isRowClickable);
        }

        private bool InputNeeded(T item, GridColumn column)
        {
            bool result = false;
            // Four conditions must all hold: the row is in Modify mode, the column has a property
            // name, the column is visible, and an input mapping exists for that property. The
            // mapping then decides per item.
            if ( GridRowMode.Modify.Equals(Grid.GetRowMode(item.PrimaryKeyValue)) && !String.IsNullOrEmpty(column.PropertyName) && column.Visible && Grid.InputRowMap.ContainsKey(column.PropertyName))
            {
                InputColumn columnMap = Grid.InputRowMap[column.PropertyName];
                result = columnMap.IsEditable(item);
            }
            return result;
        }

        private void RenderColumn(HtmlTextWriter writer, T item, GridColumn column, bool isRowSelectable, bool isRowClickable)
        {
            if (column.Visible)
            {
                // A cell gets an onclick only when a script exists, and its class follows that:
                // CssClass with a script, InactiveCssClass without.
                string onClickScript = GetOnClickScript(item, column, isRowClickable, isRowSelectable);
                if (!String.IsNullOrEmpty(onClickScript))
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, onClickScript);
                string cssClass = GetColumnClass(column, !String.IsNullOrEmpty(onClickScript));
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // The rendered value still receives IsActive, independently of whether a click
                // script was attached.
                column.RenderValue(item, writer, column.IsActive(item));
                writer.RenderEndTag();
            }
        }

        private void RenderInputColumn(HtmlTextWriter writer, T item, GridColumn column)
        {
            // InputNeeded has already confirmed that this key exists, so the indexer is not
            // guarded here.
            InputColumn columnMap = Grid.InputRowMap[column.PropertyName];
            string cssClass = column.CssClass;
            // The mapping's class replaces the column's class when it is not empty.
            if (!String.IsNullOrEmpty(columnMap.CssClass))
                cssClass = columnMap.CssClass;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            IValidatorInput input = columnMap.GetControl(item.PrimaryKeyValue);
            // The Enter handler is added before the control renders, so the attribute is part of
            // its output.
            AddSubmitOnEnterScript(item, input);
            columnMap.RenderControl(writer, input);
            columnMap.RenderFieldView(writer, input);
            writer.RenderEndTag();
        }

        private string GetColumnClass(BaseColumn column, bool isRowActive)
        {
            string cssClass;
            if (isRowActive)
                cssClass = column.CssClass;
            else
                cssClass = column.InactiveCssClass;
            return cssClass;
        }

        private void AddSubmitOnEnterScript(T item, IValidatorInput input)
        {
            IAttributeCollection attrCollection = input as IAttributeCollection;
            // Nothing is added when the input exposes no attribute collection or the grid has no
            // save action column.
            if ( attrCollection == null || SaveActionColumn == null)
                return;
            if (attrCollection.IsSubmitOnEnterKey)
            {
                // Reuses the save column's click script as if that column were clicked, then wraps
                // it in the Enter-key pattern. If the save column is inactive for this item, the
                // script is null, and String.Format inserts it as empty text.
                string script = GetOnClickScript(item, SaveActionColumn, true, false);
                script = String.Format(Config <JSConstants>.Current.OnEnterScriptPattern, script);
                InputsUtility.AddHandler(attrCollection, "onkeydown", script);
            }
        }

        private SaveActionColumn GetSaveActionColumn()
        {
            SaveActionColumn saveColumn;
            if (Grid.ActionColumns == null)
                return null;
            foreach (ActionColumn column in Grid.ActionColumns)
            {
                // The first column that is a SaveActionColumn, including any subclass, is
                // returned; any later ones are ignored.
                saveColumn = column as SaveActionColumn;
                if (saveColumn != null)
                    return saveColumn;
             }
            return null;
        }


        /// <summary>
        /// Compares selected items with currect page items
        /// </summary>
        /// <returns>True if selected items are equal to current page items</returns>
        public bool CompareItemsToSelectedItems()
        {
            // The counts must match first: 3 page items with 4 selected keys return false at once,
            // while 3 items with 3 keys return true only if every page key is among them.
            if (Grid.SelectedItems.Count != Grid.Items.Count)
                return false;

            foreach (T item in Grid.Items)
            {
                if (!Grid.SelectedItems.ContainsKey(item.PrimaryKeyValue.Value))
                    return false;
            }
            return true;
        }
        #endregion
    }
}
