/*
 * Limits an embedded DefaultProductsListing to the products of the manufacturer that the host page
 * provides. OnInit throws CustomException when there is no manufacturer. Otherwise it clears the
 * listing's category and sets its filter to the manufacturer's products by ID.
 */
using System;

using Core.DBO.Service.Manufacturers;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;

using norteNia.Core.Logging;

namespace Core.Web.Controls.Products
{
	public class ManufacturerProducts : FrontControl
	{
		protected DefaultProductsListing ProductsControl;

		protected Core.DBO.Entity.Products.Manufacturer CurrentManufacturer
		{
			get
			{
				// Yields null both when the page is not an IManufacturerPage and when the page has
				// no manufacturer, and OnInit treats the two cases alike.
				IManufacturerPage page = this.Page as IManufacturerPage;
				if (page != null)
					return page.CurrentManufacturer;
				return null;
			}
		}

		#region Init

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (CurrentManufacturer == null)
				throw new CustomException("Manufacturer is undefined.");
			ProductsControl.CurrentCategory = null;
			ProductsControl.FilterExpression =
				ManufacturerService.Instance.BuildManufacturerProductsCondition(CurrentManufacturer.ManufacturerID);
		}

		#endregion
	}
}
