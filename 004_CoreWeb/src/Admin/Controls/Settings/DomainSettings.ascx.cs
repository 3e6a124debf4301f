/*
 * Sets up the domain settings editor's logo upload field and handles restoring the default logo.
 * During Init it gives the field a hint ending in a restore link, limits uploads by directory,
 * extensions, description and size, registers the restore handler and sets the editor title.
 * Restoring copies the default front logo into the user images directory, saves its file name as
 * the global logo setting, and rebinds the field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;

namespace Core.Web.Admin.Controls.Settings
{
	/// <summary>
	/// Represents settings editor used to set the basic domain data.
	/// </summary>
	public partial class DomainSettings : BaseControl, IStatelessControl
	{
		#region Event Handling

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// The hint is the dimensions warning followed by an anchor from js.AnchorTemplate. Its
			// first argument is the postback reference for the restore action and its second is
			// the link text.
			LogoField.Hint = Config<Messages>.Current.LogoDimentionsWarning + string.Format(js.AnchorTemplate, GetPostBackEventReference(Config<Actions>.Current.RestoreDefaultLogo), Config<UI>.Current.RestoreDefaultLogo);
			LogoField.UploadDirectory = Config<norteNia.BLL.Constants.UrlConstants>.Current.VirtualBasePath + Config<UploadConfig>.Current.UserImagesDirectory;
			LogoField.Options.AllowedExtensions = Config<UploadConfig>.Current.ImageExtensions;
			LogoField.Options.FileTypesDescription = Config<UploadConfig>.Current.ImageDescription;
			LogoField.Options.MaxFileSize = Config<UploadConfig>.Current.UserImagesMaximumSize;
			// This registers the same action key that the hint's postback reference carries, so
			// that postback reaches RestoreLogoHandler.
			AddHandler(Config<Actions>.Current.RestoreDefaultLogo, RestoreLogoHandler);
			SettingsEditorContainer.Title = Config<SettingsConfig>.Current.DomainSettingsTitle;
		}

		/// <summary>
		/// Handles the restore logo action.
		/// </summary>
		/// <param name="actionArgs">The action args.</param>
		private void RestoreLogoHandler(Dictionary<string, string> actionArgs)
		{
			// The source is the mapped base path plus the value of the FrontLogo resource.
			var existingFilePath = this.Server.MapPath(Config<norteNia.BLL.Constants.UrlConstants>.Current.VirtualBasePath) + Global.FrontEndResourceManager.GetString("FrontLogo");
			// Only the file name part is kept for the target, e.g. a resource value
			// images/logo.gif yields logo.gif inside the user images directory.
			var fileName = Path.GetFileName(existingFilePath);
			var newFilePath = Path.Combine(this.Server.MapPath(Config<norteNia.BLL.Constants.UrlConstants>.Current.VirtualBasePath + Config<UploadConfig>.Current.UserImagesDirectory), fileName);
			try
			{
				// Passing true overwrites a file of the same name already in the user images
				// directory.
				File.Copy(existingFilePath, newFilePath, true);
			}
			catch(Exception exc)
			{
				// The failure is only logged, so the logo setting below is still changed to the
				// file name even when the copy did not succeed.
				Logger.LogException(exc, "Could not copy default front logo image.", "eCommerce.Web.Objects.Handlers");
			}
			var frontLogoSetting = GlobalSettingsCollection.Instance.GetSetting<string>(GlobalSettings.Logo);
			frontLogoSetting.Value = fileName;
			frontLogoSetting.Save();
			// The flag is set before DataBind so that the rebind picks up the setting value just
			// saved.
			LogoField.Template.IsForceDataBind = true;
			LogoField.DataBind();
		}

		/// <summary>
		/// Forces setting re-reading from database.
		/// </summary>
		public void ForceDataBind()
		{
			// Delegates the re-read to the shared settings editor container.
			SettingsEditorContainer.ForceDataBind();
		}
		#endregion
	}
}
