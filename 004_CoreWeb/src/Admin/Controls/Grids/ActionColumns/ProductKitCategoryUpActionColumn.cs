/*
 * A grid action column for moving a product kit category up. It takes its template and its pattern
 * from the CategoryUp entries of the Actions configuration. It also carries the Groups list of
 * nullable-key and text pairs that IGroupGridViewAction requires.
 */
using System.Collections.Generic;

using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Core.Config.Constants;

using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
	public class ProductKitCategoryUpActionColumn : ActionColumn, IGroupGridViewAction
	{
		#region Override Properties

		public List<KeyValuePair<int?, string>> Groups { get; set; }

		public override string ActionTemplate
		{
			get
			{
				return Config<Actions>.Current.CategoryUpActionTemplate;
			}
		}

		public override string ActionPattern
		{
			get
			{
				return Config<Actions>.Current.CategoryUpActionPattern;
			}
		}

		#endregion

		#region Overridden Members

		public override void ColumnClickHandler(int id)
		{
		}

		#endregion
	}
}
