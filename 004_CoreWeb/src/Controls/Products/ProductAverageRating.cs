/*
 * Shows the current product's average rating and picks a CSS class from configured thresholds.
 * OnInit hides the control unless the page supplies a product with a rating, so
 * GetProductRatingClass runs only while the control is visible.
 */
using System;

using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;

using norteNia.Core.Config.Constants;

namespace Core.Web.Controls.Products
{
	public class ProductAverageRating : FrontControl
	{
		protected Core.DBO.Entity.Products.Product CurrentProduct
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page != null)
					return page.CurrentProduct;
				return null;
			}
		}

		#region Init

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Hiding it here also keeps its markup from rendering whenever the product or its
			// rating is missing.
			this.Visible = CurrentProduct != null && CurrentProduct.AverageRating.HasValue;
		}

		#endregion

		protected string GetProductRatingClass()
		{
			// The thresholds are checked from high to low. If GoodProductLevel were 4 and
			// NormalProductLevel 2, a rating of 3 fails the first test, passes the second and gets
			// NormalProductClass.
			if (CurrentProduct.AverageRating >= Config<Constants.Constants>.Current.GoodProductLevel &&
				CurrentProduct.AverageRating.HasValue)
			{
				return Config<CssConstants>.Current.GoodProductClass;
			}
			if ((CurrentProduct.AverageRating >= Config<Constants.Constants>.Current.NormalProductLevel &&
				CurrentProduct.AverageRating.HasValue))
			{
				return Config<CssConstants>.Current.NormalProductClass;
			}
			return Config<CssConstants>.Current.BadProductClass;
		}
	}
}
