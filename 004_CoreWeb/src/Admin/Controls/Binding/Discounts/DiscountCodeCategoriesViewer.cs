/*
 * Shows the Category entities linked to a DiscountCode through DiscountCodeCategory, using the
 * base BindingViewerControl behavior with no additions.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.Categories;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Binding.Discounts
{
    public class DiscountCodeCategoriesViewer : BindingViewerControl<DiscountCode,Category,DiscountCodeCategory>
    {
    }
}
