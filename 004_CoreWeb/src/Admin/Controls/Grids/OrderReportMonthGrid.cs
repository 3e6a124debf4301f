/*
 * Grouped grid of order report items, each keyed by its payment order id and labelled with its
 * posted date formatted with the "y" format string.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Orders;
using norteNia.Controls.Collections;

namespace Core.Web.Admin.Controls.Grids
{
    public class OrderReportMonthGrid : GroupGridView<OrderReportItem>
    {
        public override KeyValuePair<int?, string> GetGroup(OrderReportItem item)
        {
            return new KeyValuePair<int?, string>(item.PaymentOrderID, FormatProvider.FormatDate(item.PostedDate, "y"));
        }
    }
}
