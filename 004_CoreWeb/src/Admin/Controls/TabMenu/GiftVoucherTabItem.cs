/*
 * Tab item bound to the gift voucher held in entity storage.
 */
namespace Core.Web.Admin.Controls.TabMenu
{
    using Core.DBO.Entity.GiftVouchers;

    public class GiftVoucherTabItem : EntityTabItem<GiftVoucher>
    {
    }
}
