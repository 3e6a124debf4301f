/*
 * Admin form control for editing one delivery charge, which applies to a delivery method over a
 * price interval. An empty start or end box stands for an open bound: on save, SetExtendedValues
 * stores the DeliveryCharge.MinIntervalStart or MaxIntervalEnd value in its place, and OnPreRender
 * turns those values back into empty boxes, so the edit round trip stays the same. Three server
 * validators check the interval: at least one bound must be filled, the start must not exceed the
 * end, and the interval must not cross another charge's interval for the same method. All three
 * take their error text from configuration in OnInit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Delivery;
using Core.DBO.Service.Delivery;
using Core.DBO.Static;
using Core.Web.Objects;
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Orders;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class DeliveryChargeEditor : Core.Web.Objects.Controls.BeanEditorControl<Core.DBO.Entity.Delivery.DeliveryCharge>
    {
        /// <summary>
        /// Runs the base validation, then the required and crossing checks. Each result is ANDed
        /// into IsValid, so once any check fails the control stays invalid.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            this.IntervalRequiredValidator.Validate();
            this.IsValid &= this.IntervalRequiredValidator.IsValid;
            this.IntervalCrossValidator.Validate();
            this.IsValid &= this.IntervalCrossValidator.IsValid;
        }

        /// <summary>
        /// Builds the interval with open bounds filled in and asks DeliveryChargeService whether it
        /// crosses existing intervals for the selected method. The current charge's ID is passed
        /// along with the bounds. With the placeholder item selected there is no method to compare
        /// against, so the check passes.
        /// </summary>
        public void IntervalCrossValidation(object sender, ServerValidateEventArgs e)
        {
            if (this.DeliveryMethod.DefaultItemValue.Equals(this.DeliveryMethod.SelectedValue))
            {
                e.IsValid = true;
                return;
            }

            // An empty start box means the interval is open at the bottom, so the lowest allowed
            // start is used instead.
            decimal? intervalStart = Core.DBO.Entity.Delivery.DeliveryCharge.MinIntervalStart;
            if (!String.IsNullOrEmpty(this.IntervalStartPrice.Text))
            {
                intervalStart = this.FormatProvider.ParseMoney(this.IntervalStartPrice.Text);
            }

            decimal? intervalEnd = Core.DBO.Entity.Delivery.DeliveryCharge.MaxIntervalEnd;
            if (!String.IsNullOrEmpty(this.IntervalEndPrice.Text))
            {
                intervalEnd = this.FormatProvider.ParseMoney(this.IntervalEndPrice.Text);
            }

            // The selected value must convert to an int here. The default-item case has already
            // returned above.
            e.IsValid = !DeliveryChargeService.Instance.IsCrossesIntervals(Convert.ToInt32(this.DeliveryMethod.SelectedValue), intervalStart, intervalEnd, Entity.DeliveryChargeID);
        }

        /// <summary>
        /// Fails only when both boxes are filled, both parse, and start is greater than end. For
        /// example, 50 and 20 fails, while 20 and 20 passes. An empty or unparsable bound passes
        /// here.
        /// </summary>
        public void IntervalExceedingValidation(object sender, ServerValidateEventArgs e)
        {
            if (this.DeliveryMethod.DefaultItemValue.Equals(this.DeliveryMethod.SelectedValue))
            {
                e.IsValid = true;
                return;
            }

            if (!String.IsNullOrEmpty(this.IntervalStartPrice.Text) && !String.IsNullOrEmpty(this.IntervalEndPrice.Text))
            {
                decimal? intervalStart = this.FormatProvider.ParseMoney(this.IntervalStartPrice.Text);
                decimal? intervalEnd = this.FormatProvider.ParseMoney(this.IntervalEndPrice.Text);

                if (intervalStart.HasValue && intervalEnd.HasValue && intervalStart.Value > intervalEnd.Value)
                {
                    e.IsValid = false;
                    return;
                }
            }

            e.IsValid = true;
        }

        /// <summary>
        /// Passes when at least one of the two bounds is entered. Only a fully unbounded charge is
        /// rejected.
        /// </summary>
        public void IntervalRequiredValidation(object sender, ServerValidateEventArgs e)
        {
            e.IsValid = !(String.IsNullOrEmpty(this.IntervalStartPrice.Text) && String.IsNullOrEmpty(this.IntervalEndPrice.Text));
        }

        /// <summary>
        /// Writes the open-bound values into the entity for any box left empty.
        /// </summary>
        protected override void SetExtendedValues()
        {
            if (String.IsNullOrEmpty(this.IntervalStartPrice.Text))
            {
                this.Entity.IntervalStartPrice = DeliveryCharge.MinIntervalStart;
            }

            if (String.IsNullOrEmpty(this.IntervalEndPrice.Text))
            {
                this.Entity.IntervalEndPrice = DeliveryCharge.MaxIntervalEnd;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.DeliveryMethod.Factory = Factory<DeliveryMethod>.Current;
            this.DeliveryMethod.TextField = "Name";
            this.DeliveryMethod.OrderField = "Name";

            // Leaves the Download delivery method out of the selectable methods.
            this.DeliveryMethod.Condition = Expression.NotEqual("DeliveryMethodID", (int)DeliveryMethods.Download); // We cannot create charges by weight

            this.IntervalRequiredValidator.ErrorMessage = Config<CustomValidatorMessagesConfig>.Current.DeliveryChargeSelectInterval;
            this.IntervalCrossValidator.ErrorMessage = Config<CustomValidatorMessagesConfig>.Current.DeliveryChargeCrossInterval;
            this.IntervalExceedingValidator.ErrorMessage = Config<CustomValidatorMessagesConfig>.Current.DeliveryChargeExceedEndPrice;
        }

        /// <summary>
        /// Shows the stored open-bound values as empty boxes, the reverse of SetExtendedValues.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (Core.DBO.Entity.Delivery.DeliveryCharge.MinIntervalStart.Equals(this.Entity.IntervalStartPrice))
            {
                this.IntervalStartPrice.Text = String.Empty;
            }
            if (Core.DBO.Entity.Delivery.DeliveryCharge.MaxIntervalEnd.Equals(this.Entity.IntervalEndPrice))
            {
                this.IntervalEndPrice.Text = String.Empty;
            }
        }
    }
}
