/*
 * Binds one global string setting, chosen by SettingReference, to an upload input. On the first
 * request, or when the template forces a rebind, the setting is loaded and kept in session. Later
 * postbacks read it from there. Save copies the input's value into the setting and saves it.
 */
using System;
using System.Web.UI.HtmlControls;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.Settings;
using norteNia.Core.Commands;
using norteNia.Controls.Inputs;
using FieldView = Core.Web.Objects.Controls.FieldView;

namespace Core.Web.Admin.Controls.FileUpload
{
    public class FileSetting : FileUpload, ISettingControl, IRichInput
	{
		protected HtmlTableCell fieldViewCell;

		private string hint = string.Empty;
		public string Hint
		{
			get { return hint; }
			set { hint = value; }
		}

		public string SettingKey
		{
			// The key is the enum member's name plus a shared suffix from config, so two of these
			// controls bound to different settings in one session use separate slots.
			get { return Enum.GetName(typeof(GlobalSettings), SettingReference) 
				+ norteNia.Core.Config.Constants.Config<Constants.SessionKeys>.Current.SettingSessionKey; }
		}

		public GlobalSettings SettingReference { get; set; }

		public norteNia.Core.Commands.CommandResultInfo Save()
		{
			Setting.Value = this.PropertyValue as string;
			return Setting.Save();
		}

		public Setting<string> Setting
		{
			get
			{
				return this.Page.Session[SettingKey] as Setting<string>;
			}
			set
			{
				this.Page.Session[SettingKey] = value;
				this.Template.Entity = value;
			}
		}

		ISetting ISettingControl.Setting
		{
			get { return this.Setting; }
		}

		public FieldView BuildFieldView()
		{
			FieldView fieldView = new FieldView() { ID = this.ID + "View", InputToDisplay = this };

			return fieldView;
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			fieldViewCell.Controls.Add(this.BuildFieldView());
		}

		public override void DataBind()
		{
			// Other postbacks skip the reload, so the value the user posted in PropertyValue is
			// kept.
			if (this.Template.IsForceDataBind || (!this.Page.IsPostBack))
			{
				this.Setting = GlobalSettingsCollection.Instance.GetSetting<string>(this.SettingReference);
				this.PropertyValue = Setting.Value;
			}

			if (this.Setting != null)
			{
				this.Template.DisplayName = this.Setting.Title;
			}

			base.DataBind();
		}
	}
}
