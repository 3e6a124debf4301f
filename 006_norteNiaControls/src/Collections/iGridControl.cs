/*
 * Contract for a paged grid of business objects, extending IPageable. It covers columns and
 * renderer, loaded items, a set of disabled item IDs, the active item and a dictionary of selected
 * items keyed by int, per-row view or modify modes, client references for sorting and postbacks,
 * and deletion of the selected items.
 */
namespace norteNia.Controls.Collections
{
    using System.Collections.Generic;
    using Wintellect.PowerCollections;
    using norteNia.Controls.Collections;
    using norteNia.Controls.Renderers;
    using norteNia.Core.Commands;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.Queries.Expressions;
    using norteNia.DAL.Queries.Orders;

    public interface IGridControl<T> : IPageable where T : class, IBusinessObject, new()
	{
		List<GridColumns.GridColumn> Columns { get; set; }

		IControlRenderer Renderer { get; set; }

		List<T> Items { get; }

		Set<int?> DisabledItems { get; }

		T ActiveItem { get; set; }

		Dictionary<int, T> SelectedItems { get; set; }

        string SelectedControlPrefix { get; }

        string TitleControlPrefix { get; }
		
		bool ShowCheckBoxColumn { get; set; }

		bool ShowNumbersColumn { get; set; }

		string EditEntityUrl { get; set; }

		CommandResultInfo DeleteSelectedItems();

		string GetChangeSortReference(string header);

		string GetPostBackEventReference(string eventArgs);

        void SetRowMode(int? id, GridRowMode mode);

	    GridRowMode GetRowMode(int? id);

        string SelectablePropertyName { get; set; }
    }
}
