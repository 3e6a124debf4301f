/*
 * Shows a gift voucher, exposes the featured and out-of-stock site options as static flags, and on
 * load sets the categories heading from config.
 */
namespace Core.Web.Admin.Controls.Viewer {

	using Core.DBO.Config.GiftVouchers;
	using Core.DBO.Entity.GiftVouchers;
	using Core.DBO.Static;

	using norteNia.Core.Config.Constants;

	public partial class GiftVoucherViewer : Core.Web.Objects.Controls.BeanViewerControl<GiftVoucher>  {

		/// <summary>
		/// The option is checked on each access.
		/// </summary>
		protected static bool IsFeaturedEnabled {
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.FeaturedProductEnabled); }
		}

		protected static bool IsOutOfStockEnabled {
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.OutOfStockEnabled); }
		}

		protected override void OnLoad(System.EventArgs e) {
			base.OnLoad(e);
			this.ProductCategoriesLabel.Text = Config<GiftVoucherConfig>.Current.RelatedCategories;
		}
	}
}
