/*
 * Shows the details action only for items that are an IOrder and pending. Any other item,
 * including null, gets an inactive action.
 */
using norteNia.Controls.Collections.GridColumns;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Payment;

namespace Core.Web.Objects.Controls.ActionColumns
{
    public class OrderDetailsActionColumn : DetailsActionColumn
    {
		public override bool IsActive(IBusinessObject item)
		{
			bool isActive = false;
			IOrder order = item as IOrder;

			if (order != null)
			{
				isActive = order.IsPending;
			}

			return isActive;
		}
	}
}
