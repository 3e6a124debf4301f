/*
 * Places a SWFUpload button on the page and ties it to a file collection kept in session. The
 * constructor fills the upload options from UploadConfig, and Init adds the SWFUpload and
 * progress-bar script includes. Load fetches the collection stored under SessionKey, or creates
 * one with thumbnail and icon generators. At PreRender a visible control emits a startup script
 * that creates the uploader in a client variable named from ClientID. Each upload posts the
 * collection key, the session ID and the forms authentication cookie value, and the button starts
 * disabled once the file limit is reached.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Core.Web.Constants;
using norteNia.Integration.SwfUpload.Config;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Security.Config;
using norteNia.BLL.Web;
using norteNia.Core.Utilities;
using norteNia.Integration.SwfUpload.Model;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.FileUpload
{
    public class SwfFileUpload : BaseControl
    {
		#region Properties

		public UploadConfig Config
		{
            get { return norteNia.Core.Config.Constants.Config<UploadConfig>.Current; }
		}

		public SwfUploadOptions Options
		{
			get { return options; }
		}

		private bool enabled = true;
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		private string sessionKey = "FileCollection";
		public string SessionKey
		{
			get { return sessionKey; }
			set { sessionKey = value; }
		}

		/// <summary>
		/// Read from configuration when the control is created; a later value only affects
		/// collections created after that, since an existing session collection keeps its
		/// directory.
		/// </summary>
		private string uploadDirectory = norteNia.Core.Config.Constants.Config<UploadConfig>.Current.UserFiles;
		public string UploadDirectory
		{
			get { return uploadDirectory; }
			set { uploadDirectory = value; }
		}

		public string ButtonText
		{
			get;
			set;
		}

		private string buttonPlaceHolder = string.Empty;
		public string ButtonPlaceHolder
		{
			get { return buttonPlaceHolder; }
			set { buttonPlaceHolder = value; }
		}

		public bool IsSingle
		{
			get
			{
				// Only ButtonAction is checked; a MaxFileCount set elsewhere does not change the
				// result.
				return (SwfUploadButtonActions.SelectFile.Equals(Options.ButtonAction));
			}
			set
			{
				// Single mode pairs SelectFile with a limit of one file, so after one upload the
				// button starts disabled.
				if (value)
				{
					Options.ButtonAction = SwfUploadButtonActions.SelectFile;
					Options.MaxFileCount = 1;
				}
				else
				{
					Options.ButtonAction = SwfUploadButtonActions.SelectFiles;
					Options.MaxFileCount = 0;
				}
			}
		}
		
		private FileCollection fileCollection;
		public FileCollection FileCollection
		{
			get 
			{
				// Covers access before OnLoad; OnLoad re-reads the session on every request
				// anyway.
				if (fileCollection == null)
				{
					InitializeFileCollection();
				}
				return fileCollection; 
			}
		}

		public string HandlerInstance
		{
			get;
			set;
		}

		public string ClientScriptInstance
		{
			get { return ClientID + Config.ClientScriptInstance; }
		}

		#endregion

		#region Constructors

		public SwfFileUpload()
		{
			options.UploadUrl = norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.UploadUrl;
			options.FlashUrl = norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.FlashUrl;
			options.ButtonImageUrl = norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.ButtonImageUrl;
			options.ButtonTextTemplate = Config.ButtonTextTemplate;
			options.ButtonStyles = Config.ButtonStyles;
			options.DisabledButtonStyles = Config.DisabledButtonStyles;
		}

        #endregion

		#region Protected methods

		#region Page Lifecycle

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			AddScriptReferences();
		}

		protected override void OnLoad(EventArgs e)
        {
			base.OnLoad(e);
			InitializeFileCollection();
		}

		protected override void OnPreRender(EventArgs e)
        {
			base.OnPreRender(e);
			// A hidden control registers no script, so no uploader is created for it.
			if (Visible)
			{
				RegisterScripts(BuildInitializationScript());
			}
		}

		#endregion

		private void InitializeFileCollection()
		{
			// An empty key is replaced by a new GUID, which SessionKey then returns and the script
			// posts.
			if (string.IsNullOrEmpty(sessionKey))
			{
				sessionKey = Guid.NewGuid().ToString();
			}
			fileCollection = Session[sessionKey] as FileCollection;

			// A collection is created only when the session has none under this key, then stored,
			// so later requests reuse it together with its generators.
			if (fileCollection == null)
			{
				fileCollection = new FileCollection(UploadDirectory, Config.ThumbnailsDirectory);
				// Two generators are added in this order: one for the configured image formats,
				// then one that maps extensions to icons with DefaultIcon as fallback.
				fileCollection.ThumbnailGenerators.Add(new ImageThumbnailGenerator(Config.SupportedImageFormats));
                fileCollection.ThumbnailGenerators.Add(new FormatIconsGenerator(BuildFormatIconsCollection(), BaseApplication.ApplicationPath + Config.DefaultIcon));
				Session[sessionKey] = fileCollection;
			}
		}

		private IEnumerable<FileFormatIcon> BuildFormatIconsCollection()
		{
			// Builds new icon objects from the config templates and leaves the templates
			// unchanged. For example, app path /shop and IconPath /Files/icons/pdf.gif give
			// /shop/Files/icons/pdf.gif.
			IList<FileFormatIcon> icons = new List<FileFormatIcon>(Config.FormatIconsTemplates.Length);

			foreach (FileFormatIcon template in Config.FormatIconsTemplates)
			{
				icons.Add(new FileFormatIcon()
				{
					Extension = template.Extension,
					IconPath = BaseApplication.ApplicationPath + template.IconPath
				});
			}

			return icons;
		}

		private string GetAuthenticationCookie()
		{
			// When the request URL falls in a security area, that area's key is appended to the
			// forms cookie name, so .ASPXAUTH plus Admin gives .ASPXAUTHAdmin; a missing cookie
			// yields an empty string.
			string cookieName = FormsAuthentication.FormsCookieName;
			string cookieValue = string.Empty;
			SiteSecurityArea area = Config<SecurityConfig>.Current.GetArea(Request.Url.ToString());
			if (area != null)
			{
				cookieName += area.Key;
			}

			HttpCookie authenticationCookie = HttpContext.Current.Request.Cookies[cookieName];

			if (authenticationCookie != null)
			{
				cookieValue = authenticationCookie.Value;
			}

			return cookieValue;
		}

		private void AddScriptReferences()
		{
			// With a ScriptManager the includes are added as script references; otherwise they are
			// registered under the configured keys, so several upload controls on one page add
			// each include once.
			ScriptManager scriptManager = ScriptManager.GetCurrent(Page);

			if (scriptManager != null)
			{
				scriptManager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config.SwfUploadScriptPath));
				scriptManager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config.JQueryProgressBarScriptPath));
			}
			else
			{
				Page.ClientScript.RegisterClientScriptInclude(Config.SwfUploadScriptKey, 
					BaseApplication.ApplicationPath + Config.SwfUploadScriptPath);
				Page.ClientScript.RegisterClientScriptInclude(Config.JQueryProgressBarScriptKey,
					BaseApplication.ApplicationPath + Config.JQueryProgressBarScriptPath);
			}
		}

		private string BuildInitializationScript()
		{						
			System.Text.StringBuilder script = new System.Text.StringBuilder();

			// Produces one statement of the form name = new SWFUpload({...}); the doubled braces
			// write literal braces.
			script.AppendFormat("{0} = new SWFUpload({{", ClientScriptInstance);
			script.AppendFormat("upload_url: '{0}',", Options.UploadUrl);
			script.AppendFormat("flash_url: '{0}',", Options.FlashUrl);
			script.AppendFormat("debug: {0},", Options.Debug.ToString().ToLower());
			script.AppendFormat("file_size_limit: {0},", Options.MaxFileSize);
			script.AppendFormat("file_types: '{0}',", Options.AllowedExtensions);
			script.AppendFormat("file_types_description: '{0}',", Options.FileTypesDescription);
			script.AppendFormat("file_upload_limit: {0},", Options.MaxFileCount);
			// Callbacks are bound with Function.createDelegate so each one runs with
			// HandlerInstance as this; without a handler object the uploader gets no callbacks.
			if (!string.IsNullOrEmpty(HandlerInstance))
			{
				script.AppendFormat("file_queue_error_handler: Function.createDelegate({0}, {0}.fileQueueError),", HandlerInstance);
				script.AppendFormat("file_dialog_complete_handler: Function.createDelegate({0}, {0}.fileDialogComplete),", HandlerInstance);
				script.AppendFormat("upload_progress_handler: Function.createDelegate({0}, {0}.uploadProgress),", HandlerInstance);
				script.AppendFormat("upload_error_handler: Function.createDelegate({0}, {0}.uploadError),", HandlerInstance);
				script.AppendFormat("upload_success_handler: Function.createDelegate({0}, {0}.uploadSuccess),", HandlerInstance);
				script.AppendFormat("upload_complete_handler: Function.createDelegate({0}, {0}.uploadComplete),", HandlerInstance);
			}
			
			// post_params travel with each upload, giving the server the collection's session key,
			// the session ID and the authentication cookie value; the last entry has no trailing
			// comma.
			script.Append("post_params: {");
			script.AppendFormat("{0} : '{1}',", Config<ServerConstants>.Current.FileCollectionKey, SessionKey);
            script.AppendFormat("{0} : '{1}',", Config<ServerConstants>.Current.SessionId, Session.SessionID);
            script.AppendFormat("{0} : '{1}'", Config<ServerConstants>.Current.AuthenticationCookie, GetAuthenticationCookie());
			script.Append("},");

			script.AppendFormat("button_image_url: '{0}',", Options.ButtonImageUrl);
			script.AppendFormat("button_placeholder_id: '{0}',", ButtonPlaceHolder);
			// button_disabled and the text style use the same test, so the button's first look
			// matches its state.
			script.AppendFormat("button_disabled: {0},", IsButtonDisabled().ToString().ToLower());
			script.AppendFormat("button_width: '{0}',", Options.ButtonWidth);
			script.AppendFormat("button_height: '{0}',", Options.ButtonHeight);
			script.AppendFormat("button_text_left_padding: '{0}',", Options.ButtonLeftPadding);
			script.AppendFormat("button_text_top_padding: '{0}',", Options.ButtonTopPadding);
			// ButtonText is placed into the configured template with string.Format, so it only
			// appears if the template contains {0}.
			script.AppendFormat("button_text: '{0}',", string.Format(Options.ButtonTextTemplate, ButtonText));
			script.AppendFormat("button_text_style: '{0}',", GetButtonStyles());
			// Enums go out as their numeric values, the form SWFUpload's cursor and action options
			// take.
			script.AppendFormat("button_cursor: '{0}',", (int) Options.Cursor);
			script.AppendFormat("button_action: '{0}',", (int)Options.ButtonAction);

			script.Append("custom_settings: {");
			script.AppendFormat("enabled_styles : '{0}',", Options.ButtonStyles);
			script.AppendFormat("disabled_styles : '{0}'", Options.DisabledButtonStyles);
			script.Append("}});");

			if (!string.IsNullOrEmpty(HandlerInstance))
			{
				script.AppendFormat("{0}.setUploader({1});", HandlerInstance, ClientScriptInstance);
			}

			return script.ToString();
		}

		private void RegisterScripts(string initializationScript)
		{
			// Both paths use the same per-control startup key; the ScriptManager path also covers
			// partial-page postbacks.
			if (ScriptManager.GetCurrent(Page) != null)
			{
				ScriptManager.RegisterStartupScript(this, typeof(SwfFileUpload), ClientID + Config.InitializationScriptKey,
					initializationScript, true);
				return;
			}
			Page.ClientScript.RegisterStartupScript(typeof(SwfFileUpload), ClientID + Config.InitializationScriptKey,
				initializationScript, true);
		}

		private bool IsButtonDisabled()
		{
			// MaxFileCount 0 sets no limit, as file_upload_limit does. With 1, one stored file
			// disables it.
			return !Enabled ||
				(Options.MaxFileCount > 0 && !(FileCollection.Files.Count < Options.MaxFileCount));
		}

		private string GetButtonStyles()
		{
			string result;
			if (IsButtonDisabled())
			{
				result = Options.DisabledButtonStyles;
			}
			else
			{
				result = Options.ButtonStyles;
			}
			return result;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Created with the control and filled in the constructor before any property setter,
		/// IsSingle included, can change it.
		/// </summary>
		readonly SwfUploadOptions options = new SwfUploadOptions();

		#endregion
	}
}
