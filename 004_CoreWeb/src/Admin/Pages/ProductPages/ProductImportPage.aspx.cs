/*
 * Runs the admin product import page. OnInit sets the labels of the tabs, inputs and progress
 * sections from configuration, sets the upload control's directory and file limits, and ties the
 * Import and Reindex buttons to postback events of ImportUpdatePanel. When Import is posted,
 * ImportHandler passes the uploaded file and the two check boxes to CreateImportCommand and starts
 * the resulting command in ImportProgress. When Reindex is posted, the product and content page
 * reindex commands start in ReindexProgress. Each progress control is given its own session key
 * name as its TaskKey.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Core.DataMapping;
using Core.DataMapping.Import.Excel;
using Core.DBO.Config.Products;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Import;
using Core.Web.Admin.PageElements;
using Core.Web.Constants;
using Core.Web.Objects.Handlers.Import;
using Core.Web.Objects.Import;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using UI = Core.Web.Constants.UI.UI;

namespace Core.Web.Admin.Pages.ProductPages
{
	/// <summary>
	/// "admin/products/import.aspx" (UrlConstants.ProductImport): imports products from an uploaded
	/// Excel (SpreadsheetML) file, and rebuilds the search index of products and content pages,
	/// each with the progress of its commands.
	/// </summary>
	public class ProductImportPage : BaseAdminPage, IBreadCrumbsSource
	{
		/// <summary>
		/// Postback arguments that link each button to its handler. OnInit uses the same constant
		/// both for the button's postback reference and for the handler's registration, so the two
		/// always agree.
		/// </summary>
		private const string ImportAction = "Import";
		private const string ReindexAction = "Reindex";

		protected UpdatePanel ImportUpdatePanel;
		protected ActionResultView ImportResult;
		protected TabItem ImportTab;
		protected TabItem UtilitiesTab;
		protected Literal FileTitle;
		protected Core.Web.Admin.Controls.FileUpload.FileUpload ImportFile;
		protected CheckBox IgnoreErrors;
		protected CheckBox OverrideExisting;
		protected SpanButton Import;
		protected SpanButton Reindex;
		protected TaskProgress ImportProgress;
		protected TaskProgress ReindexProgress;

		public override int ModuleID
		{
			get { return (int)Modules.ProductManagement; }
		}

		public List<BreadCrumbsItem> Path
		{
			get
			{
				// Starts from the module's own breadcrumbs and appends the import page's title as
				// the last item.
				List<BreadCrumbsItem> path = BreadCrumbsBuilder.BuildBreadCrumbs(Modules.ProductManagement);
				path.Add(new BreadCrumbsItem(Config<UI>.Current.ProductImport, null));
				return path;
			}
		}

		/// <summary>
		/// The import command as the Import button makes it, for the uploaded file. A row that would
		/// create a product is refused as the product editor refuses a new product.
		/// </summary>
		public static ImportProductsCommand CreateImportCommand(string fileName, bool ignoreErrors, bool overrideExisting)
		{
			// The cast is needed to set CheckNewProduct. If the factory returned another importer
			// type, this line would throw InvalidCastException.
			ExcelProductImporter importer = (ExcelProductImporter)Global.DataMappingFactory.CreateProductImporter();
			importer.CheckNewProduct = ProductEditorPage.CheckProductsLimit;
			// Unchecked boxes give the stricter modes: stop after the first error, and import only
			// new products. LogsDirectory loses any trailing slashes, so "Logs/" becomes "Logs".
			return new ImportProductsCommand
			{
				Importer = importer,
				FileName = fileName,
				LogsDirectory = Config<DataMappingConfig>.Current.LogsDirectory.TrimEnd('/'),
				ErrorMode = ignoreErrors ? ImportErrorMode.IgnoreErrors : ImportErrorMode.StopAfterFirstError,
				OverrideMode = overrideExisting ? ImportOverrideMode.OvverideExisting : ImportOverrideMode.ImportOnlyNew
			};
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			ProductConfig labels = Config<ProductConfig>.Current;
			ImportTab.Title = labels.ProductImportTabTitle;
			UtilitiesTab.Title = labels.ProductUtilitiesTabTitle;
			FileTitle.Text = labels.File;
			IgnoreErrors.Text = labels.IgnoreErrors;
			OverrideExisting.Text = labels.OverrideExisting;
			Import.Title = Config<UI>.Current.ProductImport;
			ImportProgress.Header = Config<UI>.Current.ImportProgressSectionHeader;
			ImportProgress.TaskKey = Config<SessionKeys>.Current.CurrentImportTask;
			ReindexProgress.Header = Config<UI>.Current.ReindexProgressSectionHeader;
			ReindexProgress.TaskKey = Config<SessionKeys>.Current.CurrentReindexTask;

			UploadConfig upload = Config<UploadConfig>.Current;
			// The two values are joined exactly as they stand, with no delimiter added between
			// them.
			ImportFile.UploadDirectory = Config<UrlConstants>.Current.BaseVirtualUrl + upload.ProductImportDirectory;
			ImportFile.Options.AllowedExtensions = upload.XmlExtensions;
			ImportFile.Options.FileTypesDescription = upload.XmlDescription;
			ImportFile.Options.MaxFileSize = upload.ProductImportMaximumSize;

			// Each button posts the panel back with its action name as the argument, and the
			// handlers below are registered under the same names.
			Import.Action = ImportUpdatePanel.GetPostBackEventReference(ImportAction);
			Reindex.Action = ImportUpdatePanel.GetPostBackEventReference(ReindexAction);
			ImportUpdatePanel.AddHandler(ImportAction, ImportHandler);
			ImportUpdatePanel.AddHandler(ReindexAction, ReindexHandler);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Runs on every load, postbacks included, so the result view and the upload control
			// are set for the current request.
			ImportResult.ActionResultSource = CastedApplication.RequestActionResult;
			ImportFile.DataBind();
		}

		private void ImportHandler(Dictionary<string, string> args)
		{
			// PostedFile is null when nothing was uploaded, and the command is then given a null
			// file name.
			norteNia.Integration.SwfUpload.Model.File file = ImportFile.PostedFile;
			ImportProgress.Start(CreateImportCommand(file == null ? null : file.Path, IgnoreErrors.Checked, OverrideExisting.Checked));
		}

		private void ReindexHandler(Dictionary<string, string> args)
		{
			// Both reindex commands go to a single Start call, so they share one progress section.
			ReindexProgress.Start(new ProductReindexCommand(), new ContentPageReindexCommand());
		}
	}
}
