/*
 * Library filter drop-down list that differs only in taking the configured admin filter CSS class.
 */
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using Drop=norteNia.Controls.Filters.FilterDropDownList;

namespace Core.Web.Objects.Controls
{
	public class FilterDropDownList : Drop
	{
		public FilterDropDownList()
		{
			CssClass = Config<CssConstants>.Current.AdminFilterDropDownListClass;
		}
	}
}
