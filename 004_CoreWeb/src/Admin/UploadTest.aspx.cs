/*
 * Sets up a test page around an SWF-based upload control and its client-side handler. OnInit gives
 * the Upload control a handler name and a button placeholder, both built from the page's ClientID.
 * OnLoad empties the control's file collection on a first visit; on postbacks it refreshes the
 * thumbnails and binds that same collection to the Preview list. OnPreRender builds a script that
 * creates the handler object under that same name. It registers that script, together with the
 * handler script include, through ScriptManager when one exists and through ClientScript
 * otherwise.
 */
using System;
using System.Text;
using System.Web.UI;
using Core.Web.Admin.Controls.FileUpload;
using Core.Web.Constants;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.BLL.Ajax;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin
{
    public partial class UploadTest : BasePage
    {
        /// <summary>
        /// This is a constant, so the generated script always carries displayErrors: false.
        /// </summary>
        private const bool displayErrors = false;

        public UploadTest() {}

        public Core.Web.Constants.UploadConfig Config
        {
            get { return Config<Core.Web.Constants.UploadConfig>.Current; }
        }

        public string HandlerInstance
        {
            get
            {
                // The initialization script assigns the new handler to this same name, so the
                // Upload control and the script refer to one client object.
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

        //-------------------------------------------------------------------------

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            Upload.HandlerInstance = HandlerInstance;
            Upload.ButtonPlaceHolder = UploadButtonPlaceHolder;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsPostBack)
            {
                Upload.FileCollection.Clear();
            }
            else
            {
                Upload.FileCollection.UpdateThumbnails();

                Preview.FileCollection = Upload.FileCollection;
                Preview.DataBind();
            }

        }

        protected override void OnPreRender(EventArgs e)
        {
            RegisterScripts(BuildInitializationScript());

            base.OnPreRender(e);
        }

        private string BuildInitializationScript()
        {
            StringBuilder script = new StringBuilder();

            // With ClientID "P" the finished script reads PHandler = new
            // editorUploadHandler('#PThumbnails', '#PProgressBar', {}, {basePath: '...'},
            // {displayErrors: false}); the doubled braces emit a literal "{", and the first
            // options object stays empty.
            script.AppendFormat("{0} = new editorUploadHandler('#{1}', '#{2}', {{",
                HandlerInstance, ThumbnailsAreaID, ProgressBarID);

            script.Append("}, {");
            script.AppendFormat("basePath: '{0}'", BaseApplication.ApplicationPath + Config.PreviewImagesDirectory);
            script.Append("}, {");
            // bool.ToString gives "False", and lowering it turns it into a valid JavaScript
            // literal.
            script.AppendFormat("displayErrors: {0}", displayErrors.ToString().ToLower());
            script.Append("});");
            return script.ToString();
        }

        private void RegisterScripts(string initializationScript)
        {
            ScriptManager sm = ScriptManager.GetCurrent(Page);
            // ScriptManager registration keeps the include and the startup script working when the
            // page renders through partial postbacks; without a ScriptManager the classic
            // ClientScript calls are used. Because the key is ClientID plus
            // InitializationScriptKey, a repeat registration with the same type and key is
            // ignored.
            if (sm != null)
            {
                sm.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config.SwfUploadHandlerScriptPath));
                ScriptManager.RegisterStartupScript(Page, typeof(UploadTest), ClientID + Config.InitializationScriptKey,
                    initializationScript, true);
            }
            else
            {
                Page.ClientScript.RegisterClientScriptInclude(Config.SwfUploadHandlerScriptKey,
                    BaseApplication.ApplicationPath + Config.SwfUploadHandlerScriptPath);
                Page.ClientScript.RegisterStartupScript(typeof(UploadTest), ClientID + Config.InitializationScriptKey,
                    initializationScript, true);
            }
        }
    }
}
