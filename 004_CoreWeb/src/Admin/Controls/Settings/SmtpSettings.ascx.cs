/*
 * Admin settings panel for the SMTP host, user and password strings, grouped in a settings editor
 * whose title comes from configuration.
 */
namespace Core.Web.Admin.Controls.Settings
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    using Core.Web.Admin.Controls;
    using norteNia.DAL.BusinessObjects;
    using norteNia.Controls;
    using Core.Web.Admin.PageElements;
    using Core.Web.Objects.Controls.Settings;

    using norteNia.Core.Config.Constants;
    using Core.Web.Constants;
    using Constants = Core.Web.Constants.Constants;

    public partial class SmtpSettings : BaseControl, IStatelessControl
    {

        #region Controls
        
        protected SettingsEditor SettingsEditorContainer;
        protected StringSetting SmtpHostField;
        protected StringSetting SmtpUserField;
        protected StringSetting SmtpPasswordField;

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The title is set during init, so it is in place before any later binding or
            // rendering.
            SettingsEditorContainer.Title = Config<SettingsConfig>.Current.SmtpSettingsTitle;
        }
        #region Methods

        public void ForceDataBind()
        {
            // Rebinding is delegated to the editor, which holds the three setting fields.
            SettingsEditorContainer.ForceDataBind();
        }
        
        #endregion

        
    }
}
