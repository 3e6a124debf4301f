/*
 * Integer drop-down that edits an int site setting. DataBind fills the list first. Then, on first
 * load or a forced bind, it fetches the setting, stores it in session under a per-setting key, and
 * selects its value as text. Save parses the text back into the setting.
 */
namespace Core.Web.Objects.Controls.Settings
{
    using norteNia.Core.Commands;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;
    using Core.DBO.Entity.SiteOptions;
    using Core.DBO.Static;

    public class DropDownIntSetting : Core.Web.Admin.Controls.CustomIntDropDownList, ISettingControl
    {
        #region Properties

        public GlobalSettings SettingReference { get; set; }

        public string SessionKey
        {
            // The enum name plus a configured suffix; controls bound to the same setting share
            // this session entry.
            get { return GlobalSettings.GetName(typeof(GlobalSettings), SettingReference) + Config<Constants.SessionKeys>.Current.SettingSessionKey; }
        }

        public new Setting<int> Setting
        {
            get { return Page.Session[SessionKey] as Setting<int>; }
            set
            {
                Page.Session[SessionKey] = value;
                Template.Entity = value;
            }
        }

        #endregion

        public override void DataBind()
        {
            // Items are bound before the value text is set below, so the text is applied to a
            // filled list.
            base.DataBind();
            if (Template.IsForceDataBind || !Page.IsPostBack)
            {
                Setting = GlobalSettingsCollection.Instance.GetSetting<int>(SettingReference);
                // For example, a stored 15 becomes the text "15".
                Text = Setting.Value.ToString();
            }

            if (Setting != null)
            {
                Template.DisplayName = Setting.Title;
            }
        }
        #region ISettingControl Members

        public CommandResultInfo Save()
        {
            int temp;
            // Text that is not a whole number, or a setting whose session copy is gone, is not
            // saved; an error pointing to the admin email is returned instead.
            if (Setting != null && int.TryParse(Text, out temp))
            {
                // For example, "15" saves 15.
                Setting.Value = temp;
                return Setting.Save();
            }
            return new CommandResultInfo(CommandResults.Error, string.Format(
                Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate,
                GlobalSettingsCollection.Instance.AdminEmail.Value
                ));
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
