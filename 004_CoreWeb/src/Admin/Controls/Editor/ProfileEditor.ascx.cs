/*
 * Edits an Administrator's own profile on top of the generic bean editor. On init a new
 * administrator gets an empty Account and AccountType, and a handler is attached to the saved
 * event that calls SecurityController.SignIn with the typed login and the key of the security area
 * matching the current URL. Validation checks the confirmation box against the typed password and
 * rewrites uniqueness messages. A valid, non-empty password is copied into the entity's account.
 * On load and pre-render, client scripts clear the two password boxes on focus and refill them
 * either with a fixed mask or with the typed values, escaped for a script string.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.BLL.Actions;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Validators;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Security.Config;
using Core.Web.Constants;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;

namespace Core.Web.Admin.Controls.Editor
{
    public class ProfileEditor : BeanEditorControl<Administrator>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView LoginFieldView;
        protected Core.Web.Objects.Controls.TextBox Login;
        protected FieldView PasswordFieldView;
        protected Core.Web.Objects.Controls.TextBox Password;
        protected FieldView ConfirmationFieldView;
        protected Core.Web.Objects.Controls.TextBox Confirmation;
        protected FieldView EmailFieldView;
        protected Core.Web.Objects.Controls.TextBox Email;
        protected FieldView FirstNameFieldView;
        protected Core.Web.Objects.Controls.TextBox FirstName;
        protected FieldView LastNameFieldView;
        protected Core.Web.Objects.Controls.TextBox LastName;
        protected FieldView LastLoginDateFieldView;
        protected Core.Web.Objects.Controls.TextBox LastLoginDate;

        /// <summary>
        /// Runs only after a successful save. The security area is found from the full raw URL;
        /// with no matching area it throws InvalidOperationException instead of signing in without
        /// an area key.
        /// </summary>
        private void ProfileEditorEntitySaved(object sender, EntityActionEventArgs<Administrator> e)
        {
    		SiteSecurityArea area = Config<SecurityConfig>.Current.GetArea(ApplicationInstance.FullRawUrl);
            if (area == null) 
                throw new InvalidOperationException(string.Format("Profile editor control is placed on the page({0}), which does not correspond to any security area (see SecurityConfig.SiteSecurityAreaList).", 
                                                                  ApplicationInstance.FullRawUrl));
            SecurityController.SignIn(Login.Text, area.Key, true);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Must follow base.OnInit. For a new entity it creates the Account and AccountType
            // that Validate and SetExtendedValues later write the password into.
            InitializeAdmin();
            this.EntitySaved += new EventHandler<EntityActionEventArgs<Administrator>>(ProfileEditorEntitySaved);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AddClearPasswordScripts();
    		// An empty last-login box, as for an administrator who has never signed in, shows the
    		// configured text instead.
    		if (string.IsNullOrEmpty(LastLoginDate.Text))
    			LastLoginDate.Text = Config<Core.Web.Constants.UI.UI>.Current.NeverLogIn;
    		
        }

        /// <summary>
        /// Adds the common client script file, then one clear-on-focus startup script per password
        /// box. Each script's key is the box's ClientID plus the ClearScript suffix, so the
        /// password and confirmation registrations get different keys.
        /// </summary>
        private void AddClearPasswordScripts()
        {
            ScriptManager.GetCurrent(this.Page).Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName));
            ClientScriptManager.RegisterStartUpScript(this.Password.ClientID + Config<JSConstants>.Current.ClearScript,
                                                          string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, this.Password.ClientID));
            ClientScriptManager.RegisterStartUpScript(this.Confirmation.ClientID + Config<JSConstants>.Current.ClearScript,
                                                          string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, this.Confirmation.ClientID));
        }

        public override void Validate()
        {
            // The validator is built from this postback's password text and display name and added
            // before base validation, so the confirmation is compared with what was just typed.
            Confirmation.Template.Validators.Add(new ConfirmValidator(Password.Text, Password.Template.DisplayName));
            base.Validate();
            // Only on failure, the generic wording is reworded. For example "Item with entered
            // Email ..." becomes "A user with this Email ..." and then "A user with this Email
            // address ...". The second Replace changes every "Email" in the message.
            if (!IsValid)
            {
                Login.ErrorMessage = Login.ErrorMessage.Replace("Item with entered", "A user with this");
                Email.ErrorMessage = Email.ErrorMessage.Replace("Item with entered", "A user with this");
                Email.ErrorMessage = Email.ErrorMessage.Replace("Email", "Email address");
            }
            // The password is written only when both boxes passed and a password was typed. An
            // empty box leaves the account's existing password as it is.
            if (Password.IsValid && Confirmation.IsValid && !string.IsNullOrEmpty(Password.Text))
            {
                Entity.Account.Password = Password.Text;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // For a saved administrator with a valid password and no new one typed, the boxes are
            // refilled with a fixed mask instead of the real password. Otherwise the typed values
            // are echoed back so the user does not retype them.
            if (Entity != null && !Entity.IsNew && Password.IsValid && Confirmation.IsValid
                && (string.IsNullOrEmpty(Password.Text) || Password.Text == "**********"))
            {
                ClientScriptManager.RegisterStartUpScript(Password.ClientID + Config<JSConstants>.Current.FillScript,
                                                        string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Password.ClientID, "**********"));
                ClientScriptManager.RegisterStartUpScript(Confirmation.ClientID + Config<JSConstants>.Current.FillScript,
                                                        string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Confirmation.ClientID, "**********"));
            }
            else
            {
                // Typed values go through EncodeScriptString because the template places them
                // inside a script string literal.
                ClientScriptManager.RegisterStartUpScript(Password.ClientID + Config<JSConstants>.Current.FillScript,
                                                       string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Password.ClientID, EncodeScriptString(this.Password.Text)));
                ClientScriptManager.RegisterStartUpScript(Confirmation.ClientID + Config<JSConstants>.Current.FillScript,
                                                        string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, this.Confirmation.ClientID, EncodeScriptString(this.Confirmation.Text)));
               
            }
        }

        private static string EncodeScriptString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            StringBuilder result = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c < ' ' || c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                    result.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    result.Append(c);
            }
            return result.ToString();
        }

        private void InitializeAdmin()
        {
            // Existing administrators keep the Account loaded with them. Only a new one gets fresh
            // objects, so nothing is replaced on edit.
            if (Entity != null && Entity.IsNew)
            {
                Entity.Account = new Account();
                Entity.Account.AccountType = new AccountType();
            }
        }

        protected override void SetExtendedValues()
        {
            base.SetExtendedValues();
            // Runs after the base has copied the field values. The check reads the password box's
            // PropertyValue, but the value written is its Text.
            if (!string.IsNullOrEmpty(Password.PropertyValue as string))
            {
                Entity.Account.Password = Password.Text;
            }
        }

        protected override void AddActionButtons()
        {
            // Without a Buttons container no buttons are added. Save is added before Cancel,
            // Cancel leads to UrlBuilder.AdminDefaulPage, and pressing Enter triggers the save
            // button.
            if (Buttons != null)
            {
                ActionButton cancelButton = new ActionButton(new SimpleCancelAction<Administrator>(UrlBuilder.AdminDefaulPage, this));
                ActionButton saveButton = new ActionButton(new SaveAction<Administrator>(this));
                Buttons.AddButton(saveButton);
                Buttons.AddButton(cancelButton);
                SetOnEnterScript(saveButton);
            }
        }
    }
}
