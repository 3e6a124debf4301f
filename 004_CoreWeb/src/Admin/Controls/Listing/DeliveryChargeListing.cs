/*
 * Lists delivery charges. After base initialization it sets a default grid condition that hides
 * every charge whose delivery method is the Download method.
 */
using System;
using norteNia.Controls;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Delivery;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing {
    public class DeliveryChargeListing : CoreListingControl<DeliveryCharge> {
        protected FilterTextBox SearchBox;

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            Grid.DefaultCondition = Expression.NotEqual("DeliveryMethod.DeliveryMethodID", (int)Core.DBO.Static.DeliveryMethods.Download);
        }
    }
}
