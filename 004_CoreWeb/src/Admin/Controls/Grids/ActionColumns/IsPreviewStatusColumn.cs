/*
 * Status column over product files. It loads files by ID through the factory, reads and sets
 * IsPreview, and takes its action template and pattern from the Actions config.
 */
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;


namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
	public class IsPreviewStatusColumn : BooleanStatusColumn<ProductFile>
	{

		protected override ProductFile GetItemByID(int? id)
		{
			return Factory<ProductFile>.Current.GetByID(id);
		}

		protected override bool IsChecked(ProductFile item)
		{
			return item.IsPreview;
		}

		protected override void UpdateItemState(ProductFile item, bool value)
		{
			// Only the in-memory flag changes here.
			item.IsPreview = value;
		}

		#region Overrides

		public override string ActionTemplate
		{
			get
			{
				return Config<Actions>.Current.ChangeIsPreviewStatusActionTemplate;
			}
		}

		public override string ActionPattern
		{
			get
			{
				return Config<Actions>.Current.ChangeIsPreviewStatusActionPattern;
			}
		}

		#endregion
	}
}
