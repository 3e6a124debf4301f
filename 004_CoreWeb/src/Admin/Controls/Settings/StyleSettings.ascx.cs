/*
 * Lets an administrator upload zipped style files for the front end and the admin area and unpack
 * them into their file folders. OnInit gives each upload control its directory, allowed zip
 * extensions, description and size limit, and binds Save. On Save the page is validated and each
 * posted archive is extracted with overwrite, front end first. The result, success or an error
 * naming the support e-mail, is set on the request action result that ActionResultView shows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Collections.Generic;

using norteNia.Controls;
using Core.Web.Objects.Style;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;
using norteNia.Core;
using log4net.Core;
using norteNia.Core.Logging;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class StyleSettings : BaseControl
    {
        #region private fields

        private readonly ZipHelper zip = new ZipHelper();
        /// <summary>
        /// The default folders are read once when the control is created and are mapped to physical
        /// paths only at save time, so setting the properties before Save changes the extraction
        /// target.
        /// </summary>
        private string frontFilesVirtualPath = Config<UrlConstants>.Current.FilesVirtualPath;
        private string adminFilesVirtualPath = Config<UrlConstants>.Current.AdminFilesVirtualPath;

        #endregion

        #region public properties

        protected string FrontFilesVirtualPath
        {
            get { return frontFilesVirtualPath; }
            set { frontFilesVirtualPath = value; }
        }

        public string AdminFilesVirtualPath
        {
            get { return adminFilesVirtualPath; }
            set { adminFilesVirtualPath = value; }
        }

        protected static string FrontEndExportLink
        {
            get { return Config<UrlConstants>.Current.ExportStylesFront; }
        }

        protected static string BackEndExportLink
        {
            get { return Config<UrlConstants>.Current.ExportStylesAdmin; }
        }

        #endregion

        #region Page event handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            InitUploadHelper(frontEndStyleUpload);
            InitUploadHelper(backEndStyleUpload);

            Save.Action = GetPostBackEventReference(
                    actions.Submit);
            AddHandler(actions.Submit, SaveActionHandler);
            Save.Title = Save.ToolTip = Config<UI>.Current.SaveButtonTitle;
        }

        protected void InitUploadHelper(Core.Web.Admin.Controls.FileUpload.FileUpload styleUpload)
        {
            // The upload goes under the base virtual URL plus the configured styles directory;
            // extraction later reads the archive from PostedFile.Path.
            styleUpload.UploadDirectory = Config<UrlConstants>.Current.BaseVirtualUrl + Config<UploadConfig>.Current.StylesDirectory;
            styleUpload.Options.AllowedExtensions = Config<UploadConfig>.Current.ZipExtensions;
            styleUpload.Options.FileTypesDescription = Config<UploadConfig>.Current.ZipDescription;
            styleUpload.Options.MaxFileSize = Config<UploadConfig>.Current.StylesMaximumSize;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ActionResultView.ActionResultSource = ApplicationInstance.RequestActionResult;

            frontEndStyleUpload.DataBind();
            backEndStyleUpload.DataBind();
        }

        #endregion

        #region handlers

        protected virtual void SaveActionHandler(Dictionary<string, string> args)
        {
            Validate();

            // The && chain runs in order: validation, then the front-end archive, then the admin
            // archive; if the front-end extraction fails, the admin archive is not unpacked.
            if (IsValid &&
                ExtractFilesFromUpload(frontEndStyleUpload, Server.MapPath(FrontFilesVirtualPath), true) &&
                ExtractFilesFromUpload(backEndStyleUpload, Server.MapPath(AdminFilesVirtualPath), true))
            {
                ApplicationInstance.RequestActionResult.ActionResult =
                    new ActionResultDescriptor(ActionResults.Success,
                    Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage);
            }
            else
            {
                // This branch is reached both for invalid input and for a failed extraction; the
                // template receives the support e-mail as its only argument.
                ApplicationInstance.RequestActionResult.ActionResult =
                    new ActionResultDescriptor(ActionResults.Error,
                        string.Format(messages.SomeErrorMessageTemplate,
                        GlobalSettingsCollection.Instance.SupportEmailValue));
            }
        }

        private bool ExtractFilesFromUpload(Core.Web.Admin.Controls.FileUpload.FileUpload styleUpload, string destinationFolder, bool overwrite)
        {
            // With no posted file there is nothing to extract, and that counts as success, so Save
            // works with one archive or none.
            if (styleUpload.PostedFile == null)
            {
                return true;
            }

            string returnMessage = string.Empty;

            try
            {
                // Returns the helper's own result; any exception is logged as a warning with its
                // message only and becomes false, so the error reaches the page as the generic
                // error result.
                return zip.ExtractFilesFromFile(destinationFolder, overwrite, styleUpload.PostedFile.Path, ref returnMessage);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(Level.Warn, ex.Message);
                return false;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Logger.Log(Level.Warn, ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, ex.Message);
                return false;
            }
        }

        #endregion
    }
}
