/*
 * Lists payment orders, newest first, restricted to orders whose payment type is enabled. The
 * payment method filter offers only enabled payment types, while the status filter uses the order
 * status factory with no extra condition.
 */
using System;
using norteNia.Core.Security;
using norteNia.Core.Validation;
using System.Web.UI;
using norteNia;
using norteNia.BLL.Security;
using norteNia.Core;
using norteNia.Core.Config;
using norteNia.Controls;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Core.DBO;
using Core.Web.Admin.PageElements;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Delivery;
using Core.DBO.Service.Orders;
using Core.DBO.Service.Regions;
using Core.DBO.Service.Delivery;

namespace Core.Web.Admin.Controls.Listing
{
    public class OrderListing : CoreListingControl<PaymentOrder>
    {
        protected ValidationSummary FiltersValidationSummary;        

        protected FilterTextBox SearchBox;
        protected FilterDropDownList PaymentMethodFilter;
        protected FilterDropDownList PaymentOrderStatusFilter;
        protected FilterDateRange OrderPostedDateRange;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            PaymentMethodFilter.Factory = Factory<PaymentType>.Current;
            PaymentMethodFilter.Condition = PaymentTypeService.Instance.GetEnabledPaymentTypesCondition();
            PaymentOrderStatusFilter.Factory = Factory<PaymentOrderStatus>.Current;
            // DefaultOrder sorts by PostedDate descending, so the most recently posted order comes
            // first.
            Grid.DefaultOrder = Order.Desc("PostedDate");
            // The enabled payment types condition is built twice, once for the drop-down and once
            // wrapped for the grid, so both reflect the same set of enabled types.
            Grid.DefaultCondition = PaymentOrderService.Instance.BuildPaymentTypesCondition(
                PaymentTypeService.Instance.GetEnabledPaymentTypesCondition());
        }
    }
}
