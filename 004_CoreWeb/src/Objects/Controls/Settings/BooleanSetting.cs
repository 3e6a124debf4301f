/*
 * Check box that edits a boolean site setting. The setting object is fetched on first load or on a
 * forced bind, then kept in session between postbacks. Save writes the box's checked state back
 * into it.
 */
namespace Core.Web.Objects.Controls.Settings
{
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;
    using Core.DBO.Entity.SiteOptions;
    using Core.DBO.Static;

    public class BooleanSetting : CheckBox, ISettingControl
    {
        public GlobalSettings SettingReference { get; set; }

        public string SessionKey
        {
            // Built from the setting's enum name plus a configured suffix, so every control bound
            // to the same setting shares one session entry.
            get { return GlobalSettings.GetName(typeof(GlobalSettings), SettingReference) + Config<Constants.SessionKeys>.Current.SettingSessionKey; }
        }

        public new Setting<bool> Setting
        {
            get { return Page.Session[SessionKey] as Setting<bool>; }
            set
            {
                Page.Session[SessionKey] = value; 
                Template.Entity = value;
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            // Set before base.OnInit runs, so the value type is already in place during base
            // initialisation.
            Template.ValueType = typeof(bool);
            base.OnInit(e);
        }

        public override void DataBind()
        {
            // On a postback without forced binding, the session copy is kept and Checked comes
            // from the posted form.
            if (Template.IsForceDataBind || !Page.IsPostBack)
            {
                Setting = GlobalSettingsCollection.Instance.GetSetting<bool>(SettingReference);
                Checked = Setting.Value;
            }

            if (Setting != null)
            {
                Template.DisplayName = Setting.Title;
            }
        }

        #region ISettingControl Members

        ISetting ISettingControl.Setting
        {
            get { return Setting; }
        }

        public norteNia.Core.Commands.CommandResultInfo Save()
        {
            Setting.Value = Checked;
            return Setting.Save();
        }

        public FieldView BuildFieldView()
        {
            // RenderColons is turned off here, unlike the other setting controls.
            FieldView fieldView = new FieldView() { ID = ID + "View", InputToDisplay = this, RenderColons = false };
            return fieldView;
        }

        #endregion
    }
}
