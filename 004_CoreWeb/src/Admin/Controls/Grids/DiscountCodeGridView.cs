/*
 * Admin grid of discount codes with only CoreGridView behaviour.
 */
using Core.DBO.Entity.Discount;

namespace Core.Web.Admin.Controls.Grids
{
    public class DiscountCodeGridView : CoreGridView<DiscountCode>
    {
    }
}
