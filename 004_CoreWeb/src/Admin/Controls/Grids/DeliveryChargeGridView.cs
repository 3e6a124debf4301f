/*
 * Admin grid of delivery charges; all behaviour comes from CoreGridView<DeliveryCharge>.
 */
using Core.DBO.Entity.Delivery;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Grids
{
    public class DeliveryChargeGridView : CoreGridView<DeliveryCharge>
    {
    }
}
