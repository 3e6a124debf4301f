/*
 * Shows a discount code and, at init, captions its category, product and customer lists with
 * config texts followed by a colon.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;

	using Core.DBO.Config.Discount;
	using Core.DBO.Entity.Discount;

	using norteNia.Core.Config.Constants;

	public partial class DiscountCodeViewer : Core.Web.Objects.Controls.BeanViewerControl<DiscountCode> {
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);

			// For example, a config text of Categories becomes the caption Categories:.
			this.DiscountCodeCategoriesLabel.Text = string.Format("{0}:", Config<DiscountCodeConfig>.Current.DiscountCategories);
			this.DiscountCodeProductsLabel.Text = string.Format("{0}:", Config<DiscountCodeConfig>.Current.DiscountProducts);
			this.DiscountCodeCustomersLabel.Text = string.Format("{0}:", Config<DiscountCodeConfig>.Current.DiscountCustomers);
		}
	}
}
