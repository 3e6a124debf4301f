/*
 * Grid column for auto-completion keywords. It gives the generic status column a way to load a
 * keyword by ID, read and set its Enabled flag, and names the configured action template and
 * pattern it uses.
 */
using Core.DBO.Entity.AutoCompletionKeywords;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;


namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
	public class AutoCompletionStatusColumn : BooleanStatusColumn<AutoCompletionKeyword>
	{

		protected override AutoCompletionKeyword GetItemByID(int? id)
		{
			return Factory<AutoCompletionKeyword>.Current.GetByID(id);
		}

		protected override bool IsChecked(AutoCompletionKeyword item)
		{
			return item.Enabled;
		}

		protected override void UpdateItemState(AutoCompletionKeyword item, bool value)
		{
			// Changes the object in memory only; nothing is saved here.
			item.Enabled = value;
		}

		#region Overrides

		public override string ActionTemplate
		{
			get
			{
				return Config<Actions>.Current.ChangeAutoCompletionStatusActionTemplate;
			}
		}

		public override string ActionPattern
		{
			get
			{
				return Config<Actions>.Current.ChangeAutoCompletionStatusActionPattern;
			}
		}

		#endregion
	}
}
