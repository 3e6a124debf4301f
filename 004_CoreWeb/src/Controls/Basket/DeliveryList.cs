/*
 * Drop-down list that shows each delivery charge as "formatted price - method name", with the
 * price formatted in the user's currency. Items that are not delivery charges use the base list's
 * text.
 */
using System.Web;

using Core.DBO.Entity.Delivery;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Shopping;

using norteNia.Core.Currency;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Controls.Basket
{
    public class DeliveryList : DropDownList
    {
        protected override string GetTextField(IBusinessObject item)
        {
            DeliveryCharge deliveryCharge = item as DeliveryCharge;
            if (deliveryCharge != null)
            {
                CurrencyHelper currencyHelper = new CurrencyHelper();
                // A charge priced 5 with method "Courier" shows as the user-currency form of 5,
                // then " - Courier".
                return string.Format("{0} - {1}", currencyHelper.UserMoney(deliveryCharge.Price), deliveryCharge.DeliveryMethod.Name);
            }

            return base.GetTextField(item);
        }
    }
}
