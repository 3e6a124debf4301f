/*
 * Collects the administrator's login, password, e-mail and names in one setup wizard step and
 * keeps them in the setup Context. OnInit loads the common client script, wires Next and Previous
 * to postback actions and attaches length and format validators. DataBind fills the fields from
 * the Context. Next validates, saves and moves on, while Previous moves back without saving. At
 * pre-render, scripts clear the password boxes on focus and refill them, using a fixed asterisk
 * string when a password is already stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using norteNia.BLL.Web;
using norteNia.Controls;
using Core.Web.Objects.Setup;
using Core.Web.Constants.UI;
using norteNia.Validation.Validators;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using norteNia.Core.Validation;
using norteNia.Core.Validation.Regex;
using RegularExpressionValidator = norteNia.Validation.Validators.RegularExpressionValidator;

namespace Core.Web.Admin.Controls.Setup
{
    public partial class AccountDetails : SetupStepControl
    {
        public override string Title
        {
            get { return Config<UI>.Current.AccountDetailsStepTitle; }
        }

        #region protected event handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddScriptReferences();
            AddHandler(Config<Actions>.Current.NextStep, NextStepHandler);
            AddHandler(Config<Actions>.Current.PreviousStep, PrevStepHandler);

            Next.Action = GetPostBackEventReference(Config<Actions>.Current.NextStep);
            Previous.Action = GetPostBackEventReference(Config<Actions>.Current.PreviousStep);
            CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;

            // The confirm validator is not added here but in Validate, because it needs the
            // password text of the current request.
            InitializeValidators();
        }

        public override void DataBind()
        {
            // The password is not loaded here; its boxes are filled only by the scripts from
            // AddPasswordScripts.
            LoginField.Text = Core.Web.Objects.Setup.Context.Current.AdminLogin;
            EmailField.Text = Core.Web.Objects.Setup.Context.Current.AdminEmail;
            FirstNameField.Text = Core.Web.Objects.Setup.Context.Current.AdminFirstName;
            LastNameField.Text = Core.Web.Objects.Setup.Context.Current.AdminLastName;

            base.DataBind();
        }

        public override void Validate()
        {
            // Built at validation time so that it compares the confirm box with the password
            // posted in this request, and it is given the password field's display name.
            ConfirmPasswordField.Template.Validators.Add(
                new ConfirmValidator(PasswordField.Text, PasswordField.Template.DisplayName));

            base.Validate();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            AddPasswordScripts();
        }

        #endregion protected event handlers

        #region private event handlers

        private void NextStepHandler(Dictionary<string, string> actionArgs)
        {
            Validate();

            // When any validator fails, nothing is saved and the wizard stays on this step.
            if (IsValid)
            {
                SaveData();
                FireNextStepEvent();
            }
        }

        private void PrevStepHandler(Dictionary<string, string> actionArgs)
        {
            FirePreviousStepEvent();
        }

        #endregion private event handlers

        #region private members

        private void AddScriptReferences()
        {
            // With a ScriptManager on the page the script is added through it; without one, a
            // plain include is registered on the page under the key CommonScript.
            ScriptManager manager = ScriptManager.GetCurrent(this.Page);

            if (manager != null)
            {
                manager.Scripts.Add(
                    new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName));
            }
            else
            {
                this.Page.ClientScript.RegisterClientScriptInclude("CommonScript",
                    BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName);
            }
        }

        private void AddPasswordScripts()
        {
            // Each key joins the box's client ID with a script suffix, which keeps the clear and
            // fill scripts of the two boxes apart.
            ClientScriptManager.RegisterStartUpScript(PasswordField.ClientID + Config<JSConstants>.Current.ClearScript,
                string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, PasswordField.ClientID));

            ClientScriptManager.RegisterStartUpScript(ConfirmPasswordField.ClientID + Config<JSConstants>.Current.ClearScript,
                string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, ConfirmPasswordField.ClientID));

            // The asterisk string is written only when a password is already stored, both boxes
            // passed validation, and the password box is empty or still holds that string; for
            // example, with a stored password and an empty box, both boxes show asterisks instead
            // of the stored text.
            if (!string.IsNullOrEmpty(Core.Web.Objects.Setup.Context.Current.AdminPassword) && ConfirmPasswordField.IsValid && PasswordField.IsValid
                && (string.IsNullOrEmpty(PasswordField.Text) || "**********".Equals(PasswordField.Text)))
            {
                ClientScriptManager.RegisterStartUpScript(PasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, PasswordField.ClientID, "**********"));

                ClientScriptManager.RegisterStartUpScript(ConfirmPasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, ConfirmPasswordField.ClientID, "**********"));
            }
            else
            {
                // Otherwise each box is refilled with its own typed text, escaped first because it
                // is placed inside a script string.
                ClientScriptManager.RegisterStartUpScript(PasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                    string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, PasswordField.ClientID, EncodeScriptString(PasswordField.Text)));

                ClientScriptManager.RegisterStartUpScript(ConfirmPasswordField.ClientID + Config<JSConstants>.Current.FillScript,
                    string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, ConfirmPasswordField.ClientID, EncodeScriptString(ConfirmPasswordField.Text)));
            }
        }

        private static string EncodeScriptString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder builder = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c))
                {
                    builder.Append(c);
                }
                else
                {
                    builder.AppendFormat("\\u{0:x4}", (int)c);
                }
            }

            return builder.ToString();
        }

        private void InitializeValidators()
        {
            LoginField.Template.Validators.Add(new StringRangeLengthValidator(6, 256));

            PasswordField.Template.Validators.Add(new StringRangeLengthValidator(6, 256));
            ConfirmPasswordField.Template.Validators.Add(new StringRangeLengthValidator(6, 256));

            EmailField.Template.Validators.Add(new StringMaxLengthValidator(256));
            EmailField.Template.Validators.Add(new RegularExpressionValidator(RegexTemplates.Email));

            FirstNameField.Template.Validators.Add(new StringMaxLengthValidator(256));
            LastNameField.Template.Validators.Add(new StringMaxLengthValidator(256));
        }

        private void SaveData()
        {
            Core.Web.Objects.Setup.Context.Current.AdminLogin = LoginField.Text;

            // The asterisk string means the shown password was left unchanged, so the stored one
            // is kept; any other text replaces it.
            if (!"**********".Equals(PasswordField.Text))
            {
                Core.Web.Objects.Setup.Context.Current.AdminPassword = PasswordField.Text;
            }

            Core.Web.Objects.Setup.Context.Current.AdminEmail = EmailField.Text;
            Core.Web.Objects.Setup.Context.Current.AdminFirstName = FirstNameField.Text;
            Core.Web.Objects.Setup.Context.Current.AdminLastName = LastNameField.Text;
        }

        #endregion private members
    }
}
