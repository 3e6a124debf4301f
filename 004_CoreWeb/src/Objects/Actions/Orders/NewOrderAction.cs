/*
 * Defines the new-order action, titled with PaymentOrderConfig's entity title. It is shown only
 * when the inherited NewAction rules allow it and the EnterNewOrders site option is switched on.
 */
using Core.DBO.Entity.Orders;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Orders;
using Core.DBO.Static;

namespace Core.Web.Objects.Actions.Orders
{
    public class NewOrderAction:NewAction<PaymentOrder>
    {
        public NewOrderAction(norteNia.BLL.Web.IManagementController controller)
            : base(controller, Config<PaymentOrderConfig>.Current.EntityTitle)
        { }

        public override bool Visible
        {
            get
            {
                if (!base.Visible)
                    return false;
                return SiteOptionsCollection.Instance.CheckOption(SiteOptions.EnterNewOrders);
            }
        }
    }
}
