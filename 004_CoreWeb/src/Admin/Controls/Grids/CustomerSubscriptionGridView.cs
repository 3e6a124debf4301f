/*
 * Admin grid of customer subscriptions that adds the customer's profile id, read through
 * Customer.CustomerProfile, to the base grid's selected columns.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Subscriptions;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Grids
{
    public class CustomerSubscriptionGridView : CoreGridView<CustomerSubscription>
    {
        public override IList<IColumn> SelectColumns
        {
            get
            {
                return new List<IColumn>(base.SelectColumns) { new PropertyColumn("Customer.CustomerProfile.CustomerProfileID") };
            }
        }
    }
}
