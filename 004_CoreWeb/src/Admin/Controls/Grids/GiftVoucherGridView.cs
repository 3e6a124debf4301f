/*
 * Gift voucher grid using CoreGridView without changes.
 */
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Service.Products;

namespace Core.Web.Admin.Controls.Grids
{
    public class GiftVoucherGridView : CoreGridView<GiftVoucher>
    {
    }
}
