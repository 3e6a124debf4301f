/*
 * Edits a list of setting controls declared in markup. Each setting becomes a table row with a
 * label cell built by the setting itself and a value cell holding the control. File settings are
 * added directly with no row. OnInit builds the rows, wires the Save and Cancel buttons to
 * postback actions, and attaches the configured validators; OnLoad rebinds and sets each row's CSS
 * class. Save validates, then saves the settings in order, stops at the first failure and reports
 * the outcome through the request's action result. Cancel forces every setting template to rebind.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Logging;
using norteNia.Core.Validation;
using norteNia.BLL.Web;
using Core.Web.Constants.UI;
using Core.Web.Objects.Controls.Settings;

namespace Core.Web.Admin.PageElements
{
	public partial class SettingsEditor : BaseControl
	{
        #region Fields

        private string title = string.Empty;
        /// <summary>
        /// Pairs each table row with its setting so UpdateStyles can give the row a class; file
        /// settings have no row and are not listed.
        /// </summary>
        private readonly List<KeyValuePair<IAttributeAccessor, ISettingControl>> lines = new List<KeyValuePair<IAttributeAccessor, ISettingControl>>();
        private List<ISettingControl> settings = new List<ISettingControl>();

        #endregion

		#region Properties

        /// <summary>
        /// Setting the list rebuilds the rows right away.
        /// </summary>
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public List<ISettingControl> Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
                BuildSettingsControls();
            }
        }

        /// <summary>
        /// When true, DataBind flags every setting template for rebinding even on a postback.
        /// </summary>
        public bool IsForceDataBind
        {
            get;
            set;
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        #endregion

        #region Events Handling
        #region Base controls events

        protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
            // The markup fills Settings through its getter, so the rows are built here.
            BuildSettingsControls();

            Save.Action = GetPostBackEventReference(actions.Submit);
            Cancel.Action = GetPostBackEventReference(actions.Cancel);

			AddHandler(actions.Submit, SaveActionHandler);
			AddHandler(actions.Cancel, CancelActionHandler);

            ActionResultView.ActionResultSource = ApplicationInstance.RequestActionResult;

            foreach (var setting in settings)
            {
                ConfigureValidators(setting);
            }

		    Save.Title = Save.ToolTip = Config<UI>.Current.SaveButtonTitle;
		    Cancel.Title = Cancel.ToolTip = Config<UI>.Current.CancelButtonTitle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DataBind();
            UpdateStyles();
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// On a first load, or when forced, marks every setting template to rebind; on other
        /// postbacks the flags are left unchanged.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();

            if(IsForceDataBind || !Page.IsPostBack)
            {
                foreach (var control in settings)
                {
                    control.Template.IsForceDataBind = true;
                }
            }
        }

        /// <summary>
        /// Clears the area and the row list first, so building again (from OnInit or the Settings
        /// setter) does not duplicate rows.
        /// </summary>
        private void BuildSettingsControls()
        {
            SettingControlsArea.Controls.Clear();
            lines.Clear();

            foreach (var control in Settings)
            {
                BuildSettingRow(control);
            }
        }

        private void BuildSettingRow(ISettingControl control)
        {
            if (control is Core.Web.Admin.Controls.FileUpload.FileSetting)
            {
                SettingControlsArea.Controls.Add((Control)control);
                return;
            }

            var tr = new HtmlTableRow();
            var tdFor = new HtmlTableCell();
            tdFor.Attributes["class"] = "label";
            tdFor.Controls.Add(control.BuildFieldView());
            tr.Cells.Add(tdFor);

            var tdValue = new HtmlTableCell();
            tdValue.Attributes["class"] = "control";
            tdValue.Controls.Add((Control)control);

            if (control is CopyrightSetting)
            {
                var remark = new HtmlGenericControl("span");
                remark.Attributes["class"] = Config<Core.Web.Constants.CssConstants>.Current.CopyrightRemarkCssClass;
                remark.InnerHtml = Config<Core.Web.Constants.UI.UI>.Current.CopyrightSettingRemark;

                tdValue.Controls.Add(remark);
            }

            tr.Cells.Add(tdValue);

            SettingControlsArea.Controls.Add(tr);

            lines.Add(new KeyValuePair<IAttributeAccessor, ISettingControl>(tr, control));
        }

        /// <summary>
        /// Replaces each row's class attribute with the region class that the CSS config gives for
        /// its setting.
        /// </summary>
        private void UpdateStyles()
        {
            foreach (var pair in lines)
            {
                var style = Config<Core.Web.Constants.CssConstants>.Current.GetRegionCSSClass(pair.Value);
                pair.Key.SetAttribute("class", style);
            }
        }

        public void ForceDataBind()
        {
            IsForceDataBind = true;
            DataBind();
        }

        /// <summary>
        /// Clears the template's validators before adding those configured for the setting's
        /// reference, so running this on every OnInit does not pile them up. Each validator is
        /// given the setting's title as its display name when the setting is present.
        /// </summary>
        private static void ConfigureValidators(ISettingControl settingControl)
        {
            settingControl.Template.Validators.Clear();

            var validators = SettingsValidationConfig.Current.GetValidators(settingControl.SettingReference);

            foreach (var validator in validators)
            {
                if (settingControl.Setting != null)
                {
                    validator.DisplayName = settingControl.Setting.Title;
                }
                settingControl.Template.Validators.Add(validator);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Does nothing more when validation fails. A null save result counts as success. The first
        /// failed result is logged and turned into an error message that includes the support
        /// email, and the method returns at once: earlier settings stay saved and later ones are
        /// not saved. The success message is set only after every setting has saved.
        /// </summary>
        public virtual void SaveActionHandler(Dictionary<string, string> args)
        {
            Validate();

            if (IsValid)
            {
                CommandResultInfo cmdResult = null;
                foreach (var control in settings)
                {
                    cmdResult = control.Save();

                    if (cmdResult != null && !cmdResult.IsSuccess)
                    {
                        Logger.Log(log4net.Core.Level.Error, cmdResult.Description);
                        ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error, string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, BaseApplication.Config.Mail.SupportEmail));
                        return;
                    }
                }

                ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage);
            }

        }

        /// <summary>
        /// Cancel discards edits by rebinding all templates, even though this is a postback.
        /// </summary>
        public virtual void CancelActionHandler(Dictionary<string, string> args)
		{
            ForceDataBind();
		}

        #endregion

		#endregion
	}
}
