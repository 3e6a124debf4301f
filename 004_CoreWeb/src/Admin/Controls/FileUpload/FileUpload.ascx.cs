/*
 * Wraps a SwfFileUpload and a FilesList preview as a single-file form input that takes part in
 * page validation and permission checks. Its value is the bare file name of the last file in the
 * upload's collection. Setting a name replaces the collection with that one file from the mapped
 * upload directory. Init adds the control to Page.Validators and includes the handler script, and
 * load gives the upload and the preview the same handler instance name and session key. DataBind
 * applies permissions, and pre-render emits the script that creates the client-side
 * singleUploadHandler. Unload removes the control from the validators. Element IDs are ClientID
 * plus fixed suffixes, so several instances on one page do not clash.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs;
using norteNia.Controls.Inputs.Common;
using norteNia.Controls.Validation;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Integration.SwfUpload;

namespace Core.Web.Admin.Controls.FileUpload
{
    public class FileUpload : BaseControl, IValidatorInput, IGroupValidator, IPermissionControl
    {
        private readonly Core.Web.Objects.Controls.CoreControlTemplate template = new Core.Web.Objects.Controls.CoreControlTemplate();
        private string errorMessage = string.Empty;
        private string validationGroup = string.Empty;
        private PermissionTypes controlPermission;
        /// <summary>
        /// Write access is required by default unless MinimalPermissionLevel is changed.
        /// </summary>
        private PermissionTypes minimalPermissionLevel = PermissionTypes.Write;
        /// <summary>
        /// Written into the client script as the literal false.
        /// </summary>
        private const bool displayErrors = false;
        protected SwfFileUpload Upload;
        protected FilesList Preview;
        /// <summary>
        /// Compares the enum values by their numeric order, so higher values mean more access.
        /// </summary>
        protected bool HavePermissions
        {
            get
            {
                return ControlPermission >= MinimalPermissionLevel;
            }
        }
        public Core.Web.Constants.UploadConfig Config
        {
            get
            {
                return norteNia.Core.Config.Constants.Config<Core.Web.Constants.UploadConfig>.Current;
            }
        }
        public string HandlerInstance
        {
            get 
            {
               // Name of the client-side handler variable, e.g. ClientID "ctl00_Logo" gives
               // "ctl00_LogoHandler". The upload, the preview and the initialization script all
               // use it, so they share one object.
               return ClientID + "Handler"; 
            }
        }
        public string UploadButtonPlaceHolder
        {
            get
            {
                return ClientID + "ButtonPlaceHolder";
            }
        }
        public string ThumbnailsAreaID 
        {
            get
            {
                return ClientID + "Thumbnails";
            }
        }
        
        public string ProgressBarID 
        {
            get
            {
                return ClientID + "ProgressBar";
            }
        }

        public Core.Web.Objects.Controls.CoreControlTemplate ExtendedTemplate
        {
            get
            {
                return template;
            }
        }

        public norteNia.Integration.SwfUpload.Model.SwfUploadOptions Options
        {
            get { return Upload.Options; }
        }

        public string SessionKey
        {
            get { return Upload.SessionKey; }
            set { Upload.SessionKey = value;}
        }

        public string UploadDirectory
        {
            get { return Upload.UploadDirectory; }
            set { Upload.UploadDirectory = value;}
        }

        public string ButtonText
        {
            get { return Upload.ButtonText; }
            set { Upload.ButtonText = value; }
        }

        /// <summary>
        /// Only the last file, the latest upload, is used, as a new file comes after the one shown;
        /// null when nothing has been uploaded.
        /// </summary>
        public norteNia.Integration.SwfUpload.Model.File PostedFile
        {
            get
            {
                norteNia.Integration.SwfUpload.Model.File result = null;
                if (!norteNia.Core.Utilities.ArrayUtility.IsNullOrEmpty(Upload.FileCollection.Files))
                {
                    // Files are counted from the end, so the last entry is returned.
                    result = Upload.FileCollection.Files[Upload.FileCollection.Files.Count - 1];
                }
                return result;
            }
        }


        public IControlTemplate Template
        {
            get { return template; }
        }

        /// <summary>
        /// Returns only the file name, without its directory. For example ".../uploads/logo.png"
        /// gives "logo.png". It is null when there is no collection or no file.
        /// </summary>
        public object PropertyValue
        {
            get
            {
                object value = null;
                if (Upload.FileCollection != null && Upload.FileCollection.Files.Count > 0)
                {
                    value = Path.GetFileName(PostedFile.Path);
                }
                return value;
            }
            // The current files are always cleared first, so null or an empty name leaves the
            // collection empty; Clear relies on this. A non-empty name is treated as a file inside
            // UploadDirectory. It is mapped to a server path, given a URL by WebUtility.GetUrl,
            // added as the only file, and the thumbnails are refreshed.
            set
            {
                string fileName = value as string;
                Upload.FileCollection.Files.Clear();

                if (!String.IsNullOrEmpty(fileName))
                {
                    string serverDir = Server.MapPath(Upload.UploadDirectory);
                    Upload.FileCollection.Clear();
                    var file = Path.Combine(serverDir, fileName);
                    var url = norteNia.BLL.Utilities.WebUtility.GetUrl(file, Context);
                    Upload.FileCollection.Files.Add(new norteNia.Integration.SwfUpload.Model.File { Path = file, Url = url});
                    Upload.FileCollection.UpdateThumbnails();

                }
            }
        }

        public void Clear()
        {
            // Goes through the setter, which empties the file collection.
            PropertyValue = null;
        }

        public override void Validate()
        {
            // The template's validators check the current file name, or null when nothing was
            // uploaded.
            Template.Validate(this, PropertyValue);
        }

        public string ValidationGroup
        {
            get
            {
                return validationGroup;
            }
            set
            {
                validationGroup = value;
            }
        }

        public PermissionTypes ControlPermission
        {
            get
            {
                return controlPermission;
            }
            set
            {
                controlPermission = value;
            }
        }

        public PermissionTypes MinimalPermissionLevel
        {
            get
            {
                return minimalPermissionLevel;
            }
            set
            {
                minimalPermissionLevel = value;
            }
        }

        [DefaultValue(""), Localizable(true), Bindable(true)]
        public virtual string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Starts valid on every request. Adding the control to Page.Validators lets page
            // validation call Validate; OnUnload removes it again.
            IsValid = true;
            if (Page != null)
            {
                Page.Validators.Add(this);
            }
            AddScriptReferences();
            // Set during init from configuration, so it replaces a ButtonText assigned before
            // init.
            Upload.ButtonText = norteNia.Core.Config.Constants.Config<ControlConstants>.Current.FileUploadBrowseButtonTitle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This wiring runs on each load. It must happen before render, because the preview
            // looks up the same session collection and handler by these names.
            Upload.HandlerInstance = HandlerInstance;
            Upload.ButtonPlaceHolder = UploadButtonPlaceHolder;
            Preview.UploadHandlerInstance = HandlerInstance;
            Preview.CollectionSessionKey = Upload.SessionKey;
            Preview.ParentID = ThumbnailsAreaID;
        }

        public override void DataBind()
        {
            // Permissions are applied at DataBind, so ControlPermission must be set before
            // DataBind is called. Below the minimal level, both uploading and deleting in the
            // preview are disabled.
            Upload.Enabled = HavePermissions;
            Preview.EnableDelete = HavePermissions;
            // The preview is given the upload's own collection object, so both show the same
            // files.
            Preview.FileCollection = Upload.FileCollection;
            Preview.DataBind();
            base.DataBind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Hidden instances register no initialization script.
            if (Visible)
            {
             RegisterScripts(BuildInitializationScript());
            }
            base.OnPreRender(e);

        }

        protected override void OnUnload(EventArgs e)
        {
            if (Page != null)
            {
                Page.Validators.Remove(this);
            }
            base.OnUnload(e);
        }

        private void AddScriptReferences()
        {
            // With a ScriptManager the handler script becomes a script reference. Without one it
            // is included through ClientScript under the configured key, which registers it once
            // per page even when several instances exist.
            ScriptManager manager = ScriptManager.GetCurrent(Page);
            if (manager != null)
            {
                manager.Scripts.Add(new ScriptReference(norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.SwfUploadHandlerScriptPath));
            }
            else
            {
                Page.ClientScript.RegisterClientScriptInclude(
                    Config.SwfUploadHandlerScriptKey, 
                    norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.SwfUploadHandlerScriptPath);
            }
        }
        
        /// <summary>
        /// For ClientID "ctl00_Logo", one file and session key "k", it produces: ctl00_LogoHandler
        /// = new singleUploadHandler('#ctl00_LogoThumbnails', '#ctl00_LogoProgressBar',
        /// {filesCount: 1,collectionKey: 'k',fileCollectionServiceUrl: '...'}, {basePath: '...'},
        /// {displayErrors: false}); The doubled braces in the format string produce literal braces.
        /// </summary>
        private string BuildInitializationScript()
        {
             var script = new StringBuilder();
             script.AppendFormat("{0} = new singleUploadHandler('#{1}', '#{2}', {{",
                                 HandlerInstance, ThumbnailsAreaID, ProgressBarID);
             script.AppendFormat("filesCount: {0},", Upload.FileCollection.Files.Count);
             script.AppendFormat("collectionKey: '{0}',", Upload.SessionKey);
             script.AppendFormat("fileCollectionServiceUrl: '{0}'", norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.FileCollectionServiceUrl);
             
             script.Append("}, {");

             script.AppendFormat("basePath: '{0}'", norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.PreviewImagesDirectory);
            
             script.Append("}, {");

             // bool.ToString gives "False", and ToLower turns it into the script literal false.
             script.AppendFormat("displayErrors: {0}", displayErrors.ToString().ToLower());
             
             script.Append("});");
             return script.ToString();
        }

        private void RegisterScripts(string initializationScript)
        {
            // The key is ClientID plus the configured key, so each instance registers its own
            // script. When a ScriptManager is present its RegisterStartupScript is used, which
            // also emits the script on partial postbacks; otherwise the page's ClientScript is
            // used.
            if (ScriptManager.GetCurrent(Page) != null)
            {
                ScriptManager.RegisterStartupScript(this, typeof (UploadTest), ClientID + Config.InitializationScriptKey, initializationScript, true);
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(typeof(UploadTest), ClientID + Config.InitializationScriptKey, initializationScript, true);
            }
        }
    }
}
