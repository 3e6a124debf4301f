/*
 * Grouped grid of order report items that keeps the base grouping but gives any group whose label
 * is null or empty the configured undefined-value label, with the same key. For example, a group
 * (5, "") becomes (5, that label).
 */
using Core.DBO.Entity.Orders;
using norteNia.Controls.Collections;
using System;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using System.Collections.Generic;

namespace Core.Web.Admin.Controls.Grids
{
    public class OrderReportGrid : GroupGridView<OrderReportItem>
    {
        public override KeyValuePair<int?, string> GetGroup(OrderReportItem item)
        {
            KeyValuePair<int?, string> itemGroup = base.GetGroup(item);
            if (String.IsNullOrEmpty(itemGroup.Value))
            {
                itemGroup = new KeyValuePair<int?, string>(
                                itemGroup.Key, 
                               Config<Constants.UI.UI>.Current.OrderGroupListingUndefinedValue);
            }
            return itemGroup;
        }
    }
}
