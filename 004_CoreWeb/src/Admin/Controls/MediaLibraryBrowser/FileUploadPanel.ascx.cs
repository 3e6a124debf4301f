/*
 * Media library upload panel. At init it registers a handler for the files-upload action,
 * configures the upload form from configuration and resources, and builds a table from
 * working-result names to prepared action results. On load it sets the panel title, hands its
 * action result to the master page as the media library controller's result source, and refreshes
 * the file listing. When the upload action fires, each uploaded file is turned into a media file
 * and saved, and the listing is refreshed again. The prepared result for the reported working
 * result then receives a message with the uploaded file count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using norteNia.Core;
using Core.DBO.Entity.Media;
using norteNia.Core.Config.Constants;
using norteNia.Core.Resources;
using norteNia.Globalization;
using Core.DBO.Service.Media;
using norteNia.BLL.Web;
using Core.Web.Objects.Controls;
using Core.Web.Constants;
using Core.DBO.Monitoring;
using Core.DBO;
using Core.DBO.Properties;
using Entity = Core.DBO.Monitoring.Entity;

namespace Core.Web.Admin.Controls.MediaLibraryBrowser
{
    public partial class FileUploadPanel : CoreUserControl
    {
        /// <summary>
        /// Keyed by WorkingResult names so that the string result reported for the upload can
        /// select its prepared ActionResult; filled once per control instance in Page_Init.
        /// </summary>
        private readonly IDictionary<string, ActionResult> workingResultsAccordance = new Dictionary<string, ActionResult>();

        protected new Global Master
        {
            get { return (Global)base.Master; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            AddHandler(Config<Actions>.Current.FilesUploadActionPattern, FilesUploadActionHandler);
            FillUploadForms();
            InitializeWorkingResultsAccordance();
        }

        protected void Page_Load(object sender, EventArgs args)
        {
            UploadPanelTitle.Text = resourceStrings.MediaFilesUploadPanelTitle;

            // The cast requires the master page to be a MediaLibraryController; any other master
            // makes it throw InvalidCastException.
            var controller = (MediaLibraryController)Master;
            controller.ActionResultSource = UploadActionResult;

            RefreshMediaFilesListing();
        }
        
        private void FillUploadForms()
        {
            fileUploadForm.FormTitle = string.Empty;
            fileUploadForm.UploadUrl = Config<MediaLibraryBrowserConfig>.Current.FileUploadUrl;
            fileUploadForm.FormTemplate = Config<MediaLibraryBrowserConfig>.Current.FileUploadFormTemplate;
            fileUploadForm.FormContainerTemplate = Config<MediaLibraryBrowserConfig>.Current.FileUploadFormContainerTemplate;
            fileUploadForm.SubmitButtonText = resourceStrings.GetString("UploadFileButtonText");
            fileUploadForm.Language = Config<LanguageConfig>.Current.DefaultLanguage;
        }

        protected bool GetIsPostBack()
        {
            return IsPostBack;
        }

        private void FilesUploadActionHandler(IDictionary<string, string> actionArgs)
        {
            // Each file is saved separately, so if a save throws partway through, the files saved
            // before it stay saved.
            foreach (var file in UploadedFiles.Value)
            {
                MediaFile mediaFile = MediaFileService.Instance.CreateMediaFileFromUploaded(file);
                MediaFileService.Instance.Save(mediaFile);
            }

            RefreshMediaFilesListing();
            // The indexer throws KeyNotFoundException when the working result string is not one of
            // the six registered names. For example, "FileTooBig" selects the result carrying the
            // file-too-big message. The resource message is formatted with
            // UploadedFiles.Value.Length as its argument.
            UploadActionResult.AddOutput(workingResultsAccordance[UploadedFiles.WorkingResult],
                                         new MutableString(string.Format(resourceStrings.GetString("UploadsResultMessage"),
                                                                         UploadedFiles.Value.Length)));
        }
  
        private void InitializeWorkingResultsAccordance()
        {
            // Only Ok is marked with "True". Every failure result is marked "False" and carries
            // its resource message text; the processing failure also carries an email message
            // text.
            workingResultsAccordance.Add(WorkingResult.Ok.ToString(),
                                        new ActionResult(WorkingResult.Ok, bool.TrueString, new object[] { }));
            workingResultsAccordance.Add(WorkingResult.FileProcessingFailed.ToString(), 
                new ActionResult(WorkingResult.FileProcessingFailed, bool.FalseString, new object[] { ResourceStrings.FileProcessingFailedMessageText,  
                resourceStrings.SendMediaFailedEmailMessageText}));            
            workingResultsAccordance.Add(WorkingResult.FileSavingFailed.ToString(),
                                        new ActionResult(WorkingResult.FileSavingFailed, bool.FalseString,
                                                         new object[] {ResourceStrings.FileSavingFailedMessageText}));
            workingResultsAccordance.Add(WorkingResult.FileTooBig.ToString(),
                                        new ActionResult(WorkingResult.FileTooBig, bool.FalseString,
                                                         new object[] {ResourceStrings.FileToBigMessageText}));
            workingResultsAccordance.Add(WorkingResult.FileTypeIsNotValid.ToString(),
                                        new ActionResult(WorkingResult.FileTypeIsNotValid, bool.FalseString,
                                                         new object[] {ResourceStrings.FileTypeIsNotValid}));
            workingResultsAccordance.Add(WorkingResult.FileAlreadyExists.ToString(),
                            new ActionResult(WorkingResult.FileAlreadyExists, bool.FalseString,
                                             new object[] { ResourceStrings.FileAlreadyExistsInMediaLibraryMessageText }));
        }

        protected void UploadClickHandler(object sender, EventArgs e)
        {
            uploadFilesButton.Click(UploadClickHandler);
            // Exceptions gathered by the validation event are copied into the upload validation
            // summary.
            FillUploadFilesValidationSummary();
        }

        private void FillUploadFilesValidationSummary()
        {
            UploadFilesValidationSummary.AddExceptions(ValidationEvent.Exceptions);
        }
    }
}
