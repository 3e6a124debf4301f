/*
 * Shows the Product entities linked to a DiscountCode through DiscountCodeProduct, using the base
 * BindingViewerControl behavior with no additions.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Binding.Discounts
{
    public class DiscountCodeProductsViewer : BindingViewerControl<DiscountCode,Product,DiscountCodeProduct>
    {
    }
}
