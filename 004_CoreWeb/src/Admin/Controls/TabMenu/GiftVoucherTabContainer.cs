/*
 * Tab container bound to the gift voucher being edited in entity storage.
 */
namespace Core.Web.Admin.Controls.TabMenu
{
    using Core.DBO.Entity.GiftVouchers;

    public class GiftVoucherTabContainer : EntityTabContainer<GiftVoucher>
    {
        
    }
}
