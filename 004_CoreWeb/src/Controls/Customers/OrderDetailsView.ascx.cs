/*
 * Shows the details of one order passed in through CurrentOrder; with no order, the control hides
 * itself on load. OnLoad scans the items once to learn whether any is complex. The protected
 * properties derive the column count, delivery method name, total quantity and discount flag from
 * that result and from the order. Pre-render registers a start-up script that initialises the
 * order items table once the DOM is ready.
 */
using System;
using norteNia.Core.Utilities;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility.JSHelpers;
using Core.Web.Objects.Presentation;
using Core.DBO.Static;
using norteNia.BLL.Payment;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;

namespace Core.Web.Controls.Customers
{
    public class OrderDetailsView : FrontControl
    {
        private const int totalColumnCount = 6;

        private bool containsComplexItems = false;

        public IOrder CurrentOrder { get; set; }

        protected bool ContainsComplexItems
        {
            get { return containsComplexItems; }
        }

        protected int ColumnCount
        {
            get
            {
                // Gives 6 when any item is complex and 5 otherwise; the value is right only after
                // OnLoad has run AnalizeItems.
                int count = totalColumnCount;
                if ( !ContainsComplexItems )
                {
                    count--;
                }

                return count;
            }
        }

        protected string DeliveryMethodName
        {
            get
            {
                string val = string.Empty;
                if ( CurrentOrder != null && 
                    CurrentOrder != null && 
                    CurrentOrder.Delivery != null )
                {
                    val = CurrentOrder.Delivery.MethodName;
                }

                return val;
            }
        }

        protected int TotalQuantity
        {
            get
            {
                // Sums Quantity over all items, e.g. items of 2 and 3 give 5; with no order the
                // total is 0.
                int quantity = 0;
                if ( CurrentOrder != null )
                {
                    foreach (IOrderItem item in CurrentOrder.Items)
                    {
                        quantity += item.Quantity;
                    }
                }

                return quantity;
            }
        }

        protected bool ShowDiscount
        {
            get { return CurrentOrder.DiscountAmount > 0; }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // A missing order hides the whole control and skips the item scan.
            if ( CurrentOrder == null )
            {
                Visible = false;
            }
            else
            {
                AnalizeItems();
            }
        }

        protected override void OnPreRender( EventArgs e )
        {
            base.OnPreRender( e );
            RegisterStartUpScript( js.Initialization, JSHelper.OnDomReady( Config<JSConstants>.Current.OrderItemsTable ) );
        }

        private void AnalizeItems()
        {
            if ( CurrentOrder != null )
            {
                // Stops at the first complex item. The flag is never reset, so it stays false only
                // when no item is complex.
                foreach (IOrderItem orderItem in CurrentOrder.Items)
                {
                    if ( orderItem.IsComplex )
                    {
                        containsComplexItems = true;
                        break;
                    }
                }
            }

        }
    }
}
