/*
 * A text box that edits one integer global setting, chosen by SettingReference. The loaded setting
 * object is kept in session under a key built from the enum name, so it survives postbacks.
 * DataBind loads it on the first request, or whenever Template forces a rebind. Save parses Text
 * back into the setting and persists it.
 */
using System;
using System.Web.Compilation;
using norteNia.Controls.Inputs;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Commands;
using Core.DBO.Static;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using Core.Web;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls.Settings
{
    public class IntSetting : TextBox, ISettingControl
    {
         #region Properties

        public GlobalSettings SettingReference { get; set; }

        public string SessionKey
        {
            get
            {
                // The key is the enum member's name followed by the configured suffix. Two
                // controls with the same SettingReference therefore share one session entry.
                string sessionKey = Enum.GetName(typeof(GlobalSettings), SettingReference)
                    + Config<Constants.SessionKeys>.Current.SettingSessionKey;

                return sessionKey;
            }
        }

        /// <summary>
        /// Hides any inherited member named Setting. The setter also hands the object to
        /// Template.Entity, so the template and the session stay in step.
        /// </summary>
        public new Core.DBO.Entity.SiteOptions.Setting<int> Setting
        {
            get
            {
                Core.DBO.Entity.SiteOptions.Setting<int> setting
                    = this.Page.Session[this.SessionKey] as Core.DBO.Entity.SiteOptions.Setting<int>;

                return setting;
            }

            set
            {
                this.Page.Session[this.SessionKey] = value;
                this.Template.Entity = value;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Declares the value type before base initialization runs.
            this.Template.ValueType = typeof(int);

            base.OnInit(e);
        }

        #region IDataBind Members

        public override void DataBind()
        {
            // Reloads only on the first request or when forced. This keeps a posted-back Text from
            // being overwritten by the stored value before Save runs.
            if (this.Template.IsForceDataBind || !this.Page.IsPostBack)
            {
                this.Setting = Core.DBO.Static.GlobalSettingsCollection.Instance.GetSetting<int>(this.SettingReference);
                this.Text = this.Setting.Value.ToString();
            }

            if (this.Setting != null)
            {
                this.Template.DisplayName = this.Setting.Title;
            }
        }
        #endregion

        #region IEntityControl Members
        /// <summary>
        /// Save changes
        /// </summary>
        public CommandResultInfo Save()
        {
            int val;

            // Fails if the session no longer holds the setting, or if Text is not an Int32. For
            // example, "12a" and "3000000000" both fail to parse. In that case an Error result is
            // returned whose message is formatted with the admin email setting's value.
            if (this.Setting != null && Int32.TryParse(this.Text, out val))
            {
                this.Setting.Value = val;
                return this.Setting.Save();
            }
            else
            {
                return new CommandResultInfo(
                    CommandResults.Error,
                    String.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate,
                    Core.DBO.Static.GlobalSettingsCollection.Instance.AdminEmail.Value));
            }
        }
        #endregion

        #region ISettingControl Members

        /// <summary>
        /// Explicit interface implementation that exposes the typed setting as ISetting.
        /// </summary>
        Core.DBO.Entity.SiteOptions.ISetting ISettingControl.Setting
        {
            get { return this.Setting; }
        }

        #endregion

        #region IFieldViewContainer Members
        public FieldView BuildFieldView()
        {
            // The view's ID is derived from this control's ID; for example, "MaxWidth" gives
            // "MaxWidthView".
            FieldView fv = new FieldView() { ID = this.ID + "View", InputToDisplay = this };
            return fv;
        }
        #endregion
    }
}
