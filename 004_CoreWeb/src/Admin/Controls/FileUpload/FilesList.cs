/*
 * Renders uploaded files through the Items repeater and wires each file block up on the client.
 * DataBind feeds the repeater from FileCollection, and the protected helpers return per-file block
 * IDs, wrapper classes, thumbnail URLs and action button HTML. At PreRender a DOM-ready script is
 * built that calls fileBlock on every block, adds lightbox to image links and applies pngFixInner;
 * with no files it only hides the ParentID element. Block IDs come from each file's index in
 * FileCollection.Files, so the blocks and the script must follow that same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Core.Web.Constants;
using norteNia.Core.Utilities;
using norteNia.Controls;
using norteNia.Integration.SwfUpload.Model;
using File=norteNia.Integration.SwfUpload.Model.File;

namespace Core.Web.Admin.Controls.FileUpload
{
    public class FilesList : BaseControl
    {	
		/// <summary>
		/// Both classes keep wrapper; the main file only adds main.
		/// </summary>
		private const string MainCssClass = "wrapper main";
		private const string NotMainCssClass = "wrapper";

		/// <summary>
		/// Each action has a hover-tooltip form and a disabled form with its own CSS class; the
		/// Get*Action methods pick between them.
		/// </summary>
		private const string DeleteAction = "<div class=\"delete\" onmouseout=\"UnTip()\" onmouseover=\"Tip('Delete file')\"></div>";
		private const string DisabledDeleteAction = "<div class=\"delete-disabled\"></div>";

		private const string EditAction = "<div class=\"edit\" onmouseout=\"UnTip()\" onmouseover=\"Tip('Edit file')\"></div>";
		private const string DisabledEditAction = "<div class=\"edit-disabled\"></div>";

		private const string SetMainAction = "<div class=\"set-main\" onmouseout=\"UnTip()\" onmouseover=\"Tip('Set main file')\"></div>";
		private const string DisabledSetMainAction = "<div class=\"set-main-disabled\"></div>";

		#region Properties

		public FileCollection FileCollection
		{
			get;
			set;
		}

		public string CollectionSessionKey
		{
			get;
			set;
		}

		/// <summary>
		/// Written into the script as a bare JavaScript expression, not a quoted string, so it must
		/// name a client object; it is left out when empty.
		/// </summary>
		public string UploadHandlerInstance
		{
			get;
			set;
		}

		/// <summary>
		/// Client ID of the element that is hidden when the list has no files.
		/// </summary>
		public string ParentID
		{
			get;
			set;
		}

		public UploadConfig Config
		{
			get
			{
				return norteNia.Core.Config.Constants.Config<UploadConfig>.Current;
			}
		}

		private bool enableSetMain;
		public bool EnableSetMain
		{
			get { return enableSetMain; }
			set { enableSetMain = value; }
		}

		private bool displayMain = true;
		public bool DisplayMain
		{
			get { return displayMain; }
			set { displayMain = value; }
		}

		private bool enableDelete = true;
		public bool EnableDelete
		{
			get { return enableDelete; }
			set { enableDelete = value; }
		}

		private bool enableEdit;
		public bool EnableEdit
		{
			get { return enableEdit; }
			set { enableEdit = value; }
		}

		private bool deleteDirectly = true;
		public bool DeleteDirectly
		{
			get { return deleteDirectly; }
			set { deleteDirectly = value; }
		}

		private bool usesLightbox = true;
		public bool UsesLightbox
		{
			get { return usesLightbox; }
			set { usesLightbox = value; }
		}

		private bool showDeleteConfirmation = true;
		public bool ShowDeleteConfirmation
		{
			get { return showDeleteConfirmation; }
			set { showDeleteConfirmation = value; }
		}

		private string editUrlTemplate = string.Empty;
		public string EditUrlTemplate
		{
			get { return editUrlTemplate; }
			set { editUrlTemplate = value; }
		}

		#endregion

		#region Protected methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Uses the page's ScriptManager when there is one and the page's client script
			// otherwise, as RegisterScripts below does.
			string lightBoxScriptUrl = norteNia.BLL.Web.BaseApplication.ApplicationPath + norteNia.Core.Config.Constants.Config<JSConstants>.Current.LightBoxScriptFileName;
			ScriptManager scriptManager = ScriptManager.GetCurrent(Page);
			if (scriptManager != null)
			{
				scriptManager.Scripts.Add(new ScriptReference(lightBoxScriptUrl));
			}
			else
			{
				Page.ClientScript.RegisterClientScriptInclude(typeof(FilesList), lightBoxScriptUrl, lightBoxScriptUrl);
			}
		}

		public override void DataBind()
		{
			// With no collection, the repeater keeps whatever data source it already had.
			if (FileCollection != null)
			{
				Items.DataSource = FileCollection.Files;
			}

			base.DataBind();
		}

		protected override void OnPreRender(EventArgs e)
        {
			base.OnPreRender(e);
			// Built at PreRender, so the script reflects the collection after postback event
			// handlers have changed it.
			RegisterScripts(BuildInitializationScript());
        }

		#endregion

		#region Item Actions

		protected string GetThumbnailUrl(Thumbnail thumbnail) 
		{
			// A file without a thumbnail shows the configured broken icon under the application
			// path.
			if (thumbnail != null)
			{
				return norteNia.BLL.Utilities.WebUtility.GetUrl(thumbnail.Path, Context);
			}
			return norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.BrokenIcon;
		}

		#endregion

		#region Private methods

		protected string GetFileBlockID(int number)
		{
			// For example, ClientID ctl00_List and number 2 give ctl00_ListFileBlock2; the block
			// element and its script must use the same number.
			return ClientID + "FileBlock" + number;
		}

		protected string GetWrapperCssClass(File file)
		{
			if (DisplayMain && file.IsMain)
			{
				return MainCssClass;
			}
			return NotMainCssClass;
		}

		protected string GetDeleteAction(File file)
		{
			// There are three outcomes: no markup when deleting is off, the disabled button for a
			// file already deleted, and the active button otherwise.
			if (EnableDelete)
			{
				if (!file.IsDeleted)
				{
					return DeleteAction;
				}
				return DisabledDeleteAction;
			}
			return string.Empty;
		}

		protected string GetEditAction(File file)
		{
			// Same test as the editUrl option in AppendFileBlockScript, so an active edit button
			// only appears when a URL was emitted for it.
			if (EnableEdit && file.Data != null && !string.IsNullOrEmpty(EditUrlTemplate))
			{
				if (!file.IsDeleted)
				{
					return EditAction;
				}
				return DisabledEditAction;
			}
			return string.Empty;
		}

		protected string GetSetMainAction(File file)
		{
			if (EnableSetMain)
			{
				if (!file.IsDeleted && !file.IsMain) 
				{
					return SetMainAction;
				}
				return DisabledSetMainAction;
			}
			return string.Empty;
		}

		#region BuildInitializationScript

		private string BuildInitializationScript()
		{
			StringBuilder sb = new StringBuilder();
			// Wrapped in a jQuery DOM-ready callback so the selectors run after the blocks exist
			// in the page.
			sb.Append("$(function() {");
			if (FileCollection != null && FileCollection.Files != null && FileCollection.Files.Count > 0)
			{
				AppendFileBlockScript(sb);
				if (UsesLightbox)
				{
					AppendLightBoxScript(sb);
				}
				AppendPngFixScript(sb);
			}
			else
			{
				// With an empty or missing collection, only the parent is hidden, with no plugin,
				// lightbox or PNG setup.
				sb.AppendFormat("$('#{0}').hide();", ParentID);
			}

			sb.Append("});");

			return sb.ToString();
		}

		private void AppendFileBlockScript(StringBuilder script)
		{
			int i = 0;
			// i is the position in Files, the same index AppendLightBoxScript recovers with
			// IndexOf; doubled braces in the format emit a literal {.
			foreach(File file in FileCollection.Files)
			{
				script.AppendFormat("$('#{0}').fileBlock({{", GetFileBlockID(i));
				script.AppendFormat("fileCollectionServiceUrl: '{0}',",
					norteNia.BLL.Web.BaseApplication.ApplicationPath + Config.FileCollectionServiceUrl);
				script.AppendFormat("collectionKey: '{0}',", CollectionSessionKey);
				script.AppendFormat("uniqueFileID: '{0}',", file.UniqueID);
				// The title is serialized as a JSON string, so quotes and backslashes in it are
				// escaped.
				script.AppendFormat("title: {0},", ToJavaScriptString(file.Title));
				if (!string.IsNullOrEmpty(UploadHandlerInstance))
				{
					script.AppendFormat("uploadHandler: {0},", UploadHandlerInstance);
				}
				
				// Booleans are lower-cased to become JavaScript true or false;
				// showDeleteConfirmation ends the always-present options without a trailing comma.
				script.AppendFormat("enableSetMain: {0},", EnableSetMain.ToString().ToLower());
				script.AppendFormat("enableDelete: {0},", EnableDelete.ToString().ToLower());
				script.AppendFormat("enableEdit: {0},", EnableEdit.ToString().ToLower());
				script.AppendFormat("deleteDirectly: {0},", DeleteDirectly.ToString().ToLower());
				script.AppendFormat("showDeleteConfirmation: {0}", ShowDeleteConfirmation.ToString().ToLower());

				// The optional editUrl therefore starts with its own comma. For a template
				// Edit.aspx?id={0} and Data 7 it emits editUrl: "Edit.aspx?id=7".
				if (EnableEdit && file.Data != null && !string.IsNullOrEmpty(EditUrlTemplate))
				{
					script.AppendFormat(", editUrl: {0}", ToJavaScriptString(string.Format(EditUrlTemplate, file.Data)));
				}

				script.Append("});");
				i++;
			}
		}

		private void AppendLightBoxScript(StringBuilder script)
		{
			List<File> files = GetImageFiles();

			// No images means no lightbox image paths are set and no lightbox call is made.
			if (ArrayUtility.IsNullOrEmpty(files))
			{
				return;
			}

			script.AppendFormat("$.Lightbox.files.images.prev = '{0}/Files/images/lightbox/prev.gif';",
				norteNia.BLL.Web.BaseApplication.ApplicationPath);
			script.AppendFormat("$.Lightbox.files.images.next = '{0}/Files/images/lightbox/next.gif';",
				norteNia.BLL.Web.BaseApplication.ApplicationPath);
			script.AppendFormat("$.Lightbox.files.images.blank = '{0}/Files/images/lightbox/blank.gif';",
				norteNia.BLL.Web.BaseApplication.ApplicationPath);
			script.AppendFormat("$.Lightbox.files.images.loading = '{0}/Files/images/lightbox/loading.gif';",
				norteNia.BLL.Web.BaseApplication.ApplicationPath);

			// Builds one comma-joined selector: images at indexes 0 and 3 give $('#XFileBlock0
			// a,#XFileBlock3 a').lightbox(), where X is the ClientID.
			script.Append("$('");
			int count = 0;
			foreach (File file in files)
			{
				int i = FileCollection.Files.IndexOf(file);
				script.AppendFormat("{1}#{0} a", GetFileBlockID(i), count == 0 ? "" : ",");
				count++;
			}
			script.Append("').lightbox();");
		}

		private static string ToJavaScriptString(string value)
		{
			return new JavaScriptSerializer().Serialize(value ?? string.Empty);
		}

		private void AppendPngFixScript(StringBuilder script)
		{
			script.AppendFormat("$('#{0}').pngFixInner({{sizingMethod: 'scale'}});", this.ClientID);
		}

		#endregion

		private void RegisterScripts(string initializationScript)
        {
            // With a ScriptManager, registration goes through ScriptManager.RegisterStartupScript,
            // which also emits the script on partial-page postbacks. The key includes ClientID, so
            // several lists on one page each register their own script.
            ScriptManager scriptManager = ScriptManager.GetCurrent(Page);

            if (scriptManager != null)
            {
                ScriptManager.RegisterStartupScript(this, typeof(FilesList), ClientID + Config.InitializationScriptKey,
                    initializationScript, true);
                return;
            }
			Page.ClientScript.RegisterStartupScript(typeof(FilesList), ClientID + Config.InitializationScriptKey,
				initializationScript, true);
        }

		private List<File> GetImageFiles()
		{
			// Keeps the order of Files, so IndexOf in AppendLightBoxScript returns the positions
			// used for block IDs.
			return new List<File>(FileCollection.Files.Where(FileIsImage));
		}

		private static bool FileIsImage(File file)
		{
			// Matches on the end of the path with case-sensitive EndsWith, so .JPG does not match
			// a .jpg entry; any one matching format is enough.
			return norteNia.Core.Config.Constants.Config<UploadConfig>.
				Current.SupportedImageFormats.Where(format => file.Path.EndsWith(format)).Count() > 0;
		}

		protected Repeater Items;

		#endregion
    }
}
