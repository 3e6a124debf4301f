/*
 * Contract: a list of action columns plus a flag to show them.
 */
using System.Collections.Generic;

namespace norteNia.Controls.Collections
{
	public interface IActionColumnsHost
	{
		List<GridColumns.ActionColumn> ActionColumns { get; set; }

		bool ShowActionColumns { get; set; }
	}
}
