/*
 * Lists the orders assigned to Orders in a repeater, with helpers that format each order's status
 * and payment-method names for display. The repeater is bound only on the first request and is not
 * rebound here on postbacks, so Orders must be set before OnLoad on that first request.
 */
using System;
using System.Collections.Generic;
using norteNia.Core.Utilities;
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Orders;
using Core.DBO.Entity.Orders;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.DBO.Service.Regions;
using Core.DBO.Entity.Regions;
using Core.Web.Controls.Common;

namespace Core.Web.Controls.Customers
{
    public partial class OrderList : FrontControl
    {
        public IList<PaymentOrder> Orders { get; set; }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            if ( !Page.IsPostBack )
            {
                OrdersRepeater.DataSource = Orders;
                OrdersRepeater.DataBind();
            }
        }

        protected string GetStatus( PaymentOrder order )
        {
            // Returns an empty string for a null order; otherwise it returns the status name
            // passed through TextUtility.FormatText.
            string status = string.Empty;
            if ( order != null )
            {
                status = TextUtility.FormatText( order.PaymentOrderStatus.Name );
            }

            return status;
        }
        
        protected string GetPaymentMethod( PaymentOrder order )
        {
            // As GetStatus, but for the payment type's name.
            string method = string.Empty;
            if ( order != null )
            {
                method = TextUtility.FormatText( order.PaymentType.Name );
            }
            
            return method;                
        }
    }
}
