using System.Web.UI;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Model;
using norteNia.Core.Format;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Money column that, for items flagged as percent, writes the value right-aligned with the
	/// formatter's money format, without currency, in the percent template (12.5 gives "12.50%").
	/// </summary>
	public class PercentableGridColumn : MoneyGridColumn
	{
		public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
		{
			IPercentable percentableObject = item as IPercentable;
			if (percentableObject != null && percentableObject.IsPercent)
			{
				object value = item.GetProperty(PropertyName);
				// Non-decimal or null values in percent mode render EmptyValue rather than falling
				// back to money rendering.
				if (value is decimal || value is decimal?)
				{
					// The cast assumes FormatProvider implements IMoneyFormatter; otherwise this
					// throws InvalidCastException.
					writer.Write(@"<div style=""text-align:right;"">{0}</div>", string.Format(Config<HtmlConstants>.Current.PercentTemplate, ((IMoneyFormatter)FormatProvider).FormatMoney((decimal?)value)));
				}
				else
				{
					writer.Write(EmptyValue);
				}
			}
			else
			{
				base.RenderValue(item, writer, isActive);
			}
		}
	}
}
