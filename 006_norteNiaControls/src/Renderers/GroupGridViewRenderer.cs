using System;
using System.Collections.Generic;
using System.Web.UI;
using Wintellect.PowerCollections;

using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Renderers;
using norteNia.Controls.Collections;
using norteNia.Controls.Constants;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Collections.Config;

namespace norteNia.Controls.Renderers
{
	/// <summary>
    /// GroupGridViewRenderer
	/// </summary>
	public class GroupGridViewRenderer<T> : GridViewTableRenderer<T>, IGroupGridViewRenderer<T>
        where T : class, IBusinessObject, new()
    {
		#region Public Properties

		private List<ActionColumn> visibleActionColumns;
		/// <summary>
		/// VisibleActionColumns 
		/// </summary>
		protected List<ActionColumn> VisibleGroupActionColumns
		{
			get
			{
				if (visibleActionColumns == null)
				{
                    visibleActionColumns = new List<ActionColumn>();
					
                    foreach (ActionColumn column in GroupGrid.GroupActionColumns )
					{
						if (column.Visible) visibleActionColumns.Add(column);
					}
				}
				return visibleActionColumns;
			}
		}
        public IGroupCollection<T> GroupGrid
        {
            get;
            set;
        }
		#endregion


		#region Protected Methods

		/// <summary>
		/// Renders the row header.
		/// </summary>
		/// <param name="writer">The writer.</param>
		protected override void RenderHeader(HtmlTextWriter writer)
		{
			// Everything inside the row is emitted between these two begin tags and the two end
			// tags below, so the header cells come out in the same order as the body cells that
			// RenderRow writes.
			writer.RenderBeginTag(HtmlTextWriterTag.Thead);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			
			// render padding column
			RenderHeaderPaddingColumn(writer);

			//Render checkboxes column
			RenderCheckBoxColumnHeader(writer);
			
			//Render the numbers column
			RenderNumberColumnHeader(writer);

			//Render column headers
			//Render values
			foreach (GridColumn column in Grid.Columns)
			{
				RenderDataColumnHeader(writer, column);
			}
			
			//Render the action columns
			RenderActionColumnsHeader(writer);
			
			writer.RenderEndTag();
			writer.RenderEndTag();
			
		}

		/// <summary>
		/// Render the Padding column
		/// </summary>
		/// <param name="writer">The renderer.</param>
		protected virtual void RenderHeaderPaddingColumn(HtmlTextWriter writer)
		{
			// The padding header cell is always emitted, matching the padding cell that
			// RenderPaddingColumn writes in every body row.
			writer.AddAttribute(HtmlTextWriterAttribute.Style, Config.DefaultCursorStyle);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.PaddingColumnCssClass);
			
			int columnsTotalWidth = GetColumnsTotalWidth();
			// The padding cell takes whatever width the data columns leave. With widths of 30
			// and 40, it gets "30%". At 100 or more, no width attribute is written.
			if (columnsTotalWidth < 100)
				writer.AddAttribute(HtmlTextWriterAttribute.Width, (100 - columnsTotalWidth).ToString() + "%");
			writer.RenderBeginTag(HtmlTextWriterTag.Th);
			writer.Write(html.WhiteSpace);
			writer.RenderEndTag();
		}
		
		/// <summary>
		/// Renders the body.
		/// </summary>
		/// <param name="writer">The writer.</param>
		protected override void RenderBody(HtmlTextWriter writer)
		{
			// The row number continues across pages and across groups. With CurrentPage 2 and
			// PageSize 20, the first row is numbered 41.
			int rowIndex = Grid.CurrentPage * Grid.PageSize + 1;

            foreach (KeyValuePair<int?, string> group in GroupGrid.Groups)
            {
                List<T> groupItems = GroupGrid.GroupedItems[group.Value];

                // A group with no items gets no title row and uses up no row numbers.
                if (groupItems != null && groupItems.Count > 0)
                {
                    RenderGroupRow(writer, group);

                    foreach (T item in groupItems)
                    {
                        RenderRow(writer, item, rowIndex);
                        rowIndex++;
                    }
                }
            }
		}

		/// <summary>
		/// Renders the group row.
		/// </summary>
		/// <param name="writer">The writer.</param>
		/// <param name="group">The group.</param>
        protected virtual void RenderGroupRow(HtmlTextWriter writer, KeyValuePair<int?, string> group)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.GroupRowCssClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			
			// VisibleGroupActionColumns is only read after the null check, because building its
			// list walks GroupActionColumns.
			bool hasActions =   Grid.ShowActionColumns 
                            &&  GroupGrid.GroupActionColumns != null
							&&  VisibleGroupActionColumns.Count > 0;
			
			int visibleColumnsCount = GetVisibleColumnsCount();

			// With no group-action cell, the title cell spans one more column to take that cell's
			// place.
			if (!hasActions)visibleColumnsCount++;
			
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, visibleColumnsCount.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<CssConstants>.Current.NotHideRowClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The group title goes through TextUtility.FormatText before it is written.
            writer.Write(TextUtility.FormatText(group.Value));
			writer.RenderEndTag();

            if (hasActions)
				RenderGroupActions(writer, group);

			writer.RenderEndTag();
		}

        private void RenderGroupActions(HtmlTextWriter writer, KeyValuePair<int?, string> group)
		{
			writer.AddAttribute("nowrap", "nowrap");
			writer.AddAttribute("class", Config<GridConfig>.Current.ActionColumnsTableDataCssClass);
			writer.RenderBeginTag("td");
			string onclick;
            foreach (ActionColumn column in VisibleGroupActionColumns)
			{
                onclick = GetOnClickScript(group, column);

				// No item is passed, because group actions belong to the group rather than to a
				// row.
				column.RenderValue(null, writer, onclick);
			}
			writer.RenderEndTag();
		}

		/// <summary>
		/// Renders the row.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="rowIndex">Index of the row.</param>
		/// <param name="writer">The renderer.</param>
		protected override void RenderRow(HtmlTextWriter writer, T item, int rowIndex)
		{
            // A row gets an enabled checkbox only if the checkbox column is shown, the grid allows
            // selecting the item, and its primary key is not in DisabledItems.
            bool isSelectable = Grid.ShowCheckBoxColumn && Grid.IsSelectable(item) && !Grid.DisabledItems.Contains(item.PrimaryKeyValue);
			bool isClickable = Grid.IsClickable(item);
            
			// Row styles are queued before the Tr begin tag so that they land on the row element.
			RenderRowStyles(writer, item.Equals(Grid.ActiveItem), rowIndex);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			//Render Padding column
			RenderPaddingColumn(writer);

			//Render checkboxes column if needed
			if (Grid.ShowCheckBoxColumn) RenderCheckboxColumn(writer, item, isSelectable);
		
			//Render Number column if needed
			RenderNumberColumn(writer, rowIndex);
			
			//Render values
			RenderColumns(writer, item, isSelectable, isClickable);
			
			//Render actions if present
			RenderActionColumns(writer, item);
			
			writer.RenderEndTag();
		}

		/// <summary>
		/// Renders the padding column.
		/// </summary>
		/// <param name="writer">The writer.</param>
		protected virtual void RenderPaddingColumn(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Style, Config.DefaultCursorStyle);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, Config.PaddingColumnCssClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderEndTag();
		}
		
		#endregion
		
		#region Private Methods

		/// <summary>
		/// Get the visible columns count
		/// </summary>
		/// <returns></returns>
		private int GetVisibleColumnsCount()
		{
			int result = 0;
			
			foreach (GridColumn column in Grid.Columns)
			{
				// Only visible data columns are counted. All action columns together count as a
				// single cell.
				if (column.Visible) result++;
			}

			if (Grid.ShowCheckBoxColumn) result++;
			if (Grid.ShowNumbersColumn) result++;
			if (VisibleActionColumns.Count > 0) result++;

			return result;
		}

		/// <summary>
		/// Get the columns total width
		/// </summary>
		/// <returns></returns>
		private int GetColumnsTotalWidth()
		{
			int result = 0;
			
			foreach (GridColumn column in Grid.Columns)
			{
				// This sums the widths of all columns, hidden ones included, and treats them as
				// percentages of the table.
				result += column.Width;
			}
			
			return result;
		}

		/// <summary>
		/// Get onclick sript based on group and column state
		/// </summary>
		/// <param name="group">The group.</param>
		/// <param name="column">The column.</param>
		/// <returns></returns>
		private string GetOnClickScript(KeyValuePair<int?, string> group, BaseColumn column)
		{
			string result = null;
			if (column.IsClickable)
			{
                // A group with a null key gets no click script, so its actions are rendered
                // without a postback.
                if (group.Key != null)
                {
                    // The group key fills the column's ActionTemplate. The formatted string
                    // becomes the postback argument.
                    result = Grid.GetPostBackEventReference(string.Format(column.ActionTemplate, group.Key));

                    if (!string.IsNullOrEmpty(column.ClientClick))
                        result = column.ClientClick + result;
                }
			}
			return result;
		}
		
		#endregion
	}
}
