/*
 * Text box that edits a string site setting, optionally HTML-encoding what it stores. The setting
 * is fetched on first load or a forced bind and kept in session between postbacks under a
 * per-setting key. Save writes the box text back, encoded when ShouldHtmlEncode is on.
 */
namespace Core.Web.Objects.Controls.Settings
{
    using System;
    using System.Web;
    using norteNia.Core.Commands;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;
    using Core.DBO.Entity.SiteOptions;
    using Core.DBO.Static;

    public class StringSetting : TextBox, ISettingControl
    {
        #region Properties

        public GlobalSettings SettingReference { get; set; }

        public bool ShouldHtmlEncode { get; set; }

        public string SessionKey
        {
            get { return GlobalSettings.GetName(typeof(GlobalSettings), SettingReference) + norteNia.Core.Config.Constants.Config<Constants.SessionKeys>.Current.SettingSessionKey; }
        }

        public new Setting<string> Setting
        {
            get { return Page.Session[SessionKey] as Setting<string>; }
            set
            {
                Page.Session[SessionKey] = value; 
                Template.Entity = value;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Set before base.OnInit runs, so the value type is in place during base
            // initialisation.
            Template.ValueType = typeof(string);
            base.OnInit(e);
        }

        public override void DataBind()
        {
            // On a plain postback, Text keeps the posted value and the session copy is reused.
            if(Template.IsForceDataBind || !Page.IsPostBack)
            {
                Setting = GlobalSettingsCollection.Instance.GetSetting<string>(SettingReference);
                string text = Setting.Value;
                // When encoding is on, the value is stored encoded and decoded for display; Save
                // encodes it again, so "a&amp;b" is shown as "a&b".
                if (ShouldHtmlEncode)
                {
                    text = HttpUtility.HtmlDecode(text);
                }
                Text = text;
            }

            if (Setting != null)
            {
                // Runs on every bind, so the label follows the session copy even on postbacks.
                Template.DisplayName = Setting.Title;
            }
        }
        #region ISettingControl Members

        public CommandResultInfo Save()
        {
            // Example: with encoding on, typing a<b stores a&lt;b.
            string text = Text;
            if (ShouldHtmlEncode)
            {
                text = HttpUtility.HtmlEncode(text);
            }
            Setting.Value = text;
            return Setting.Save();
        }

        ISetting ISettingControl.Setting
        {
            get { return Setting; }
        }

        public FieldView BuildFieldView()
        {
            FieldView fieldView = new FieldView() { ID = ID + "View", InputToDisplay = this };
            return fieldView;
        }

        #endregion
    }
}
