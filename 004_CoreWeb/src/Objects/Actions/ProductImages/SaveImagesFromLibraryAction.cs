/*
 * Implements the save step of the add-from-library page. It copies the files selected in the media
 * library tree view into images of the given product, then posts an information or error result to
 * the application's request action result. With nothing selected, it posts a required-selection
 * message instead. The action is visible only when the tree view lists any files, and subclasses
 * can change the three messages through the virtual getters.
 */
using System.IO;
using System.Web;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Controls.MediaLibraryExplorer;
using Core.Web.Objects.Upload;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.DBO.Static;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.Core.Security;
using norteNia.BLL.Actions;

namespace Core.Web.Objects.Actions.ProductImages
{
	public class SaveImagesFromLibraryAction : AbstractAction
	{
		private readonly MediaLibraryTreeView mediaLibraryTreeView;
		private readonly NorteNiaHttpApplication applicationInstance;
		private readonly HttpServerUtility server;
		/// <summary>
		/// Unlike the other fields, this one is visible to subclasses.
		/// </summary>
		protected readonly Product product;

		public SaveImagesFromLibraryAction(MediaLibraryTreeView mediaLibraryTreeView, NorteNiaHttpApplication applicationInstance, HttpServerUtility server, Product product)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.SaveActionTitle, Config<ActionsUI>.Current.SaveActionDescription);

			this.mediaLibraryTreeView = mediaLibraryTreeView;
			this.applicationInstance = applicationInstance;
			this.server = server;
			this.product = product;
			this.MinimalPermissionLevel = PermissionTypes.Write;
		}

		public override void DoAction()
		{
			if (this.mediaLibraryTreeView.SelectedFiles.Count > 0)
			{
				// The configured directory uses forward slashes, which are swapped for the
				// platform separator before combining; for example, a/b becomes a\b on Windows.
				string folder = Config<UploadConfig>.Current.MediaFilesDirectory.Replace("/", Path.DirectorySeparatorChar.ToString());
				// MapPath turns the base virtual URL into the physical site root, and the combined
				// path is passed to CloneImages as the source folder.
				string sourcePath = Path.Combine(this.server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl), folder);

				CommandResultInfo result = ProductImageService.Instance.CloneImages(this.mediaLibraryTreeView.SelectedFiles, this.product, ProductImageDescriptor.Instance, sourcePath);

				if (result.IsSuccess)
				{
					this.applicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Information, this.GetSuccessMessage());
				}
				else
				{
					// The failure is logged first; the message shown to the user carries only the
					// support email, not the failure details.
					this.LogError(result);

					this.applicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error, this.GetErrorMessage());
				}
			}
			else
			{
				this.applicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error, this.GetRequiredMessage());
			}
		}

		public override bool Visible
		{
			get
			{
				return base.Visible && (this.mediaLibraryTreeView.Files.Count > 0);
			}
		}

		protected virtual string GetSuccessMessage()
		{
			return Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage;
		}

		protected virtual string GetErrorMessage()
		{
			return string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, GlobalSettingsCollection.Instance.SupportEmailValue);
		}

		protected virtual string GetRequiredMessage()
		{
			return Config<norteNia.Core.Constants.Messages>.Current.RequiredCheckMessage;
		}

		private void LogError(CommandResultInfo result)
		{
			// A result that failed without being an Error is logged as missing files; only an
			// Error result logs its own description.
			if (result.Result.Equals(CommandResults.Error))
			{
				Logger.Log(log4net.Core.Level.Error, result.Description);
			}
			else
			{
				Logger.Log(log4net.Core.Level.Error, "Can not find selected files on server.");
			}
		}
	}
}
