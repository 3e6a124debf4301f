/*
 * Binds a DiscountCode to Category entities through DiscountCodeCategory links, using the base
 * BindingEditorControl behavior unchanged.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.Categories;
using Core.Web.Objects.Controls;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls.Binding.Discounts
{
	public class DiscountCodeCategoriesEditor : BindingEditorControl<DiscountCode, Category, DiscountCodeCategory>
	{
	}
}
