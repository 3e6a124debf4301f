/*
 * Adapts the FCKeditor web control into a form input that also acts as a permission-aware control
 * and a page validator. The constructor sets the size and builds the editor and file-browser paths
 * from the application path and FCKEditorConfig. On init it takes a posted value from the form
 * field named after the client id and adds itself to Page.Validators; unload removes it again. On
 * load it registers a startup script that constructs the client editor object and adds the
 * extended-controls script resource, each only when the matching manager has been assigned.
 * Validation is handed to the control template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

using FredCK.FCKeditorV2;

using norteNia.Core.Security;
using norteNia.Core.Config.Constants;

using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Controls.Inputs;
using norteNia.Controls.Inputs.Common;
using System.Web.UI;
using norteNia.Controls.Validation;

namespace norteNia.ExtendedControls.Inputs
{
    /// <summary>
    /// FCKEditor wrapper class.
    /// </summary>
    public class FCKEditorTextArea : FCKeditor,
        IRichInput, IPermissionControl, IValidator
    {
        #region Private members
        /// <summary>
        /// Starts true, so the page counts the editor valid until validation or a caller sets
        /// otherwise.
        /// </summary>
        private bool isValid = true;
        private string errorMessage = String.Empty;

        private IScriptManager clientScriptManager;
        private IScriptResourceManager scriptResourceManager;

        /// <summary>
        /// One template per instance, returned by Template and used by Validate.
        /// </summary>
        private readonly ControlTemplate teplate = new ControlTemplate();

        /// <summary>
        /// Both the control's permission and the required minimum default to Write.
        /// </summary>
        private PermissionTypes controlPermision = PermissionTypes.Write;
        private PermissionTypes minimalPermisionLevel = PermissionTypes.Write;

        private string wrapperID = String.Empty;
        private string highlightedCssClass = String.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public FCKEditorTextArea()
        {
            // Default size is 400 by 330 pixels; values set in page markup are applied after the
            // constructor and replace these.
            Width = Width = new Unit("400px");
            Height = new Unit("330px");

            // BasePath is set first because both browser URLs are appended to it; for example,
            // application path "/app/" gives "/app/Files/FCKEditor/" and then
            // "/app/Files/FCKEditor/editor/filemanager/browser/default/browser.html?Type=Image&...".
            BasePath = norteNia.Controls.ApplicationInstance.ApplicationPath +
                Config<FCKEditorConfig>.Current.FckEditorBasePath;
            ImageBrowserURL = BasePath +
                Config<FCKEditorConfig>.Current.FckEditorImageBrowserURL;
            LinkBrowserURL = BasePath +
                Config<FCKEditorConfig>.Current.FckEditorLinkBrowserURL;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Reference to the editor client JS instance.
        /// </summary>
        protected virtual string EditorClientInstance
        {
            get
            {
                // For ClientID "Body_Editor" the client variable is "FCKInstanceBody_Editor".
                return Config<FCKEditorConfig>.Current.FckEditorInstance + this.ClientID;
            }
        }

        /// <summary>
        /// Gets or sets client scripts manager.
        /// </summary>
        public virtual IScriptManager ClientScriptManager
        {
            get { return clientScriptManager; }
            set { clientScriptManager = value; }
        }

        /// <summary>
        /// Get or sets script resource manager.
        /// </summary>
        public virtual IScriptResourceManager ScriptResourceManager
        {
            get { return scriptResourceManager; }
            set { scriptResourceManager = value; }
        }

        /// <summary>
        /// Gets or sets description wrapper ID.
        /// </summary>
        public virtual string WrapperID
        {
            get { return wrapperID; }
            set { wrapperID = value; }
        }

        /// <summary>
        /// Turns every underscore in ClientID into "$", so "ctl00_Body_Editor" becomes
        /// "ctl00$Body$Editor", the form field name read in OnInit; underscores inside the
        /// control's own ID are converted too.
        /// </summary>
        private string Name
        {
            get
            {
                string result = this.ClientID;
                if (!String.IsNullOrEmpty(result))
                {
                    while (result.Contains("_"))
                    {
                        result = result.Replace("_", "$");
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Gets or sets CSS class used to highlight editor when cursor gets there.
        /// </summary>
        public virtual string HighlightedCssClass
        {
            get { return highlightedCssClass; }
            set { highlightedCssClass = value; }
        }
        #endregion

        #region Public static members
        /// <summary>
        /// Update editor value script.
        /// </summary>
        public static string UpdateScript
        {
            get
            {
                // With default config this yields
                // "norteNia.ExtendedControls.FCKEditor.updateEditorFormValue();", a statement
                // pages can emit on the client.
                return String.Format("{0}.{1};",
                    Config<FCKEditorConfig>.Current.FckEditorClass,
                    Config<FCKEditorConfig>.Current.FckEditorUpdateValueFunction);
            }
        }
        #endregion

        #region Public overrides
        #region IInput Members
        /// <summary>
        /// Control template. Check description to the IControlTemplate interface.
        /// </summary>
        public virtual IControlTemplate Template
        {
            get { return teplate; }
        }

        /// <summary>
        /// Property value.
        /// </summary>
        public virtual object PropertyValue
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Null becomes an empty string and any other value goes through ToString, so an
                // int 5 is stored as "5".
                if (value != null)
                {
                    base.Value = value.ToString();
                }
                else
                {
                    base.Value = String.Empty;
                }
            }
        }

        /// <summary>
        /// CSS class.
        /// </summary>
        public string CssClass
        {
            // Always empty, and the setter discards what it is given, so styling cannot be applied
            // through this property.
            get
            {
                return String.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Clears input.
        /// </summary>
        public void Clear()
        {
            // Goes through PropertyValue, so Value ends up as an empty string.
            PropertyValue = string.Empty;
        }
        #endregion

        #region OnInit
        /// <summary>
        /// On init.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Only a non-empty posted value replaces Value; an empty or missing field keeps the
            // value the control already had.
            if (!String.IsNullOrEmpty(this.Context.Request.Form[Name]))
            {
                base.Value = this.Context.Request.Form[Name];
            }
            if (Page != null)
            {
                // Registering here lets page validation call Validate; OnUnload removes the entry
                // so the page's list does not keep it.
                Page.Validators.Add(this);
            }
        }
        #endregion

        #region OnUnload
        /// <summary>
        /// On unload.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            if (Page != null)
            {
                Page.Validators.Remove(this);
            }
            base.OnUnload(e);
        }
        #endregion

        #region IPermissionControl Members
        /// <summary>
        /// Gets control permissions.
        /// </summary>
        public virtual PermissionTypes ControlPermission
        {
            get { return controlPermision; }
            set { controlPermision = value; }
        }

        /// <summary>
        /// Gets or sets minimal permission level for the user in order for him/her to have access to the data.
        /// </summary>
        public virtual PermissionTypes MinimalPermissionLevel
        {
            get { return minimalPermisionLevel; }
            set { minimalPermisionLevel = value; }
        }
        #endregion

        #region IValidator Members
        /// <summary>
        /// Gets or sets error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Gets or sets validity flag.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Validates.
        /// </summary>
        public void Validate()
        {
            // Passes this control and its current text to the template.
            this.Template.Validate(this, this.PropertyValue);
        }
        #endregion

        /// <summary>
        /// On load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ClientScriptManager != null)
            {
                // The key adds ClientID so each editor registers its own script; with defaults it
                // runs "FCKInstanceX = new norteNia.ExtendedControls.FCKEditor('X', '<wrapper>',
                // '<css>');", where wrapper and class are empty strings unless set.
                ClientScriptManager.RegisterStartUpScript(
                    Config<FCKEditorConfig>.Current.FckEditorInitialize + this.ClientID,
                    String.Format(Config<FCKEditorConfig>.Current.FckEditorConstructorTemplate,
                        EditorClientInstance, this.ClientID,
                        WrapperID, HighlightedCssClass));
            }
            if (ScriptResourceManager != null)
            {
                // The script file name comes from JSConstants and is tied to this control's type.
                ScriptResourceManager.AddScriptResource(
                    new ScriptResource(typeof(FCKEditorTextArea), Config<JSConstants>.Current.ExtendedControlsScriptFileName));
            }
        }
        #endregion
    }
}
