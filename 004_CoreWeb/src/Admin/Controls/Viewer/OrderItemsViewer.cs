/*
 * Lists the lines of the order held in entity storage, flattening each complex item into its
 * sub-items before binding them to a repeater. CurrentOrder finds the order lazily and caches it
 * for the life of the control, and DataBind fills the repeater's source from it.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Payment;
using norteNia.BLL.Web;

using norteNia.Controls;
using norteNia.BLL.Payment;

using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Orders;

namespace Core.Web.Admin.Controls.Viewer
{
    public class OrderItemsViewer : BaseControl
    {
        /// <summary>
        /// Backing field for CurrentOrder. It stays null until a bean with a non-null current item
        /// is found.
        /// </summary>
        PaymentOrder currentOrder;

        protected Repeater OrderItems;

        public PaymentOrder CurrentOrder
        {
            get
            {
                // A null result is not cached, so storage is queried again on every access while
                // no order is found.
                if (currentOrder == null)
                {
                    IEntityBean<PaymentOrder> bean = Global.EntityStorage.GetBean<PaymentOrder>();
                    if (bean != null)
                        currentOrder = bean.CurrentItem;
                }

                return currentOrder;
            }
        }

        public override void DataBind()
        {
            if (CurrentOrder != null)
            {
                List<IOrderItem> items = new List<IOrderItem>();

                foreach (PaymentOrderItem item in CurrentOrder.OrderItems)
                {
                    // A complex item is replaced by its sub-items and is not listed itself. For
                    // example, item A (simple) and item B (complex, with sub-items B1 and B2) bind
                    // as A, B1, B2.
                    if (!item.IsComplex)
                    {
                        items.Add(item);
                    }
                    else
                    {
                        foreach (IOrderItem subItem in item.SubItems)
                        {
                            items.Add(subItem);
                        }
                    }
                }

                OrderItems.DataSource = items;
            }
            // This runs even when there is no order, in which case the repeater binds with
            // whatever source it already had.
            base.DataBind();
        }

    }
}
