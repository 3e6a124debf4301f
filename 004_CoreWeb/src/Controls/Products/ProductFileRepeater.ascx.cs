/*
 * Lists the current product's downloadable files in a repeater. OnLoad loads the files that match
 * the product ID and the IsPreview flag, then binds them. During item binding, each item whose
 * file is missing from the upload directory on disk has its DownloadLink control hidden. GetSize,
 * FileExists2 and GetDownloadLink work on a single file name: the first two use the mapped server
 * path, and the last builds a URL under the application path.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Constants;
using Core.Web.Objects.Presentation;

namespace Core.Web.Controls.Products
{
	public class ProductFileRepeater : System.Web.UI.UserControl
	{
		private bool freeDownload;
		private string fileSize;
		private bool fileExists;

		protected Repeater ProductFilesArea;

		public Repeater ProductFilesBrowser
		{
			get { return ProductFilesArea; }
		}

		/// <summary>
		/// Used as the value of the IsPreview filter: true loads only preview files, false only
		/// non-preview ones. It must be set before OnLoad, since that is when the query runs.
		/// </summary>
		public bool FreeDownload
		{
			get { return freeDownload; }
			set { freeDownload = value; }
		}
		
		public string FileSize
		{
			get { return fileSize; }
			set { fileSize = value; }
		}
		
		public bool FileExists
		{
			get { return fileExists; }
			set { fileExists = value; }
		}

		protected Product CurrentProduct
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page == null)
					throw new CustomException("Page should implement IProductPage interface.");

				return page.CurrentProduct;
			}
		}

		public string GetSize(string fileName)
		{
			// The file name is added after MapPath, so the result is the physical upload directory
			// followed by the name.
			return ProductFileService.Instance.GetFormatedFileSize(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.ProductFilesDirectory) + fileName);
		}

		public bool FileExists2(string fileName)
		{
			return System.IO.File.Exists(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.ProductFilesDirectory) + fileName);
		}

		public string GetDownloadLink(string fileName)
		{
			// Builds a URL, not a disk path: application path, then the product files directory,
			// then the file name.
			return BaseApplication.ApplicationPath + Config<UploadConfig>.Current.ProductFilesDirectory+fileName;
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Reading CurrentProduct throws when the page is not an IProductPage, so this control
			// fails on load on any other page.
			List<ProductFile> ProductFiles = Factory<ProductFile>.Current.GetItems(
				Expression.Equal("ProductID", CurrentProduct.ProductID)
				.And(Expression.Equal("IsPreview", FreeDownload)));
			ProductFilesArea.DataSource = ProductFiles;
			ProductFilesArea.DataBind();
		}

		protected void ProductFilesArea_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
            if (e.Item.DataItem != null)
            {
                // Uses the same physical path as FileExists2, built from each item's FileName.
                if (!System.IO.File.Exists(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.ProductFilesDirectory) + (string)DataBinder.Eval(e.Item.DataItem, "FileName")))
                {
                    System.Web.UI.HtmlControls.HtmlGenericControl ctrDownloadLink = e.Item.FindControl("DownloadLink") as System.Web.UI.HtmlControls.HtmlGenericControl;
                    ctrDownloadLink.Visible = false;
                }
            }
		}

	}
}
