/*
 * Admin form control for editing a discount code. It fills the discount type dropdown from
 * DiscountType entities sorted by name. When the selection changes to an ID that is defined in
 * DiscountTypes, it raises DiscountTypeChanged with that type. A server validator limits the
 * amount to at most 100 when the Percent type is selected.
 */
using System;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Discount;
using Core.DBO.Static;
using Core.Web.Objects.Controls;
using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class DiscountCodeEditor : Core.Web.Objects.Controls.BeanEditorControl<DiscountCode>
    {
        /// <summary>
        /// Starts with an empty delegate, so the event can be raised without a null check even when
        /// nothing has subscribed.
        /// </summary>
        public event EventHandler<EventArgs<DiscountTypes>> DiscountTypeChanged = delegate { };

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            this.DiscountType.Factory = Factory<Core.DBO.Entity.Discount.DiscountType>.Current;
            this.DiscountType.TextField = "Name";
            this.DiscountType.OrderField = "Name";

            this.DiscountType.SelectedIndexChanged += new EventHandler(DiscountType_SelectedIndexChanged);
        }

        /// <summary>
        /// Selected values that are not integers, or that are not defined in DiscountTypes, raise
        /// no event.
        /// </summary>
        void DiscountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int discountTypeID;

            if (int.TryParse(this.DiscountType.SelectedValue, out discountTypeID)
                && Enum.IsDefined(typeof(DiscountTypes), discountTypeID))
            {
                this.FireDiscountTypeChangedEvent((DiscountTypes)discountTypeID);
            }
        }

        public void FireDiscountTypeChangedEvent(DiscountTypes currentDiscountType)
        {
            this.DiscountTypeChanged(this, new EventArgs<DiscountTypes>(currentDiscountType));
        }

        /// <summary>
        /// Only percent discounts are range-checked: 100 passes and 150 fails. Other types, or an
        /// amount that does not parse, pass this validator.
        /// </summary>
        protected void AmountServerValidate(object sender, ServerValidateEventArgs e)
        {
            e.IsValid = true;

            if (!(this.DiscountType.SelectedValue.Equals(((int) DiscountTypes.Percent).ToString())))
            {
                return;
            }

            decimal? amount = this.FormatProvider.ParseDecimal(this.Amount.Text);
            if (!amount.HasValue)
            {
                return;
            }

            e.IsValid = amount.Value <= 100;
        }
    }
}
