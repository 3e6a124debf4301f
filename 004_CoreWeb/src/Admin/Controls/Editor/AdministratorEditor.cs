using System;
using System.Globalization;
using System.Text;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Security;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using System.Web.UI;
using norteNia.BLL.Web;
using Core.Web.Constants;
using norteNia.Validation.Validators;

namespace Core.Web.Admin.Controls.Editor
{
	/// <summary>
	/// This class represents webcontrol that
	/// has view of administrator
	/// </summary>
	public class AdministratorEditor : Objects.Controls.BeanEditorControl<Administrator>
	{
		#region Controls

		protected norteNia.Controls.CollapsableBox Messages;
		
		protected Core.Web.Objects.Controls.FieldView LoginFieldView;
		protected Core.Web.Objects.Controls.TextBox Login;

		protected Core.Web.Objects.Controls.FieldView PasswordFieldView;
		protected Core.Web.Objects.Controls.TextBox Password;

		protected Core.Web.Objects.Controls.FieldView ConfirmationFieldView;
		protected Core.Web.Objects.Controls.TextBox Confirmation;

		protected Core.Web.Objects.Controls.FieldView EmailFieldView;
		protected Core.Web.Objects.Controls.TextBox Email;

		protected Core.Web.Objects.Controls.FieldView RoleFieldView;
		protected Core.Web.Objects.Controls.DropDownList Role;

		protected Core.Web.Objects.Controls.FieldView FirstNameFieldView;
		protected Core.Web.Objects.Controls.TextBox FirstName;

		protected Core.Web.Objects.Controls.FieldView LastNameFieldView;
		protected Core.Web.Objects.Controls.TextBox LastName;

		protected Core.Web.Objects.Controls.FieldView LastLoginDateFieldView;
		protected Core.Web.Objects.Controls.TextBox LastLoginDate;

		#endregion

		#region Overrides

		/// <summary>
		/// Initializes web control
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			this.InitializeAdmin();
			this.Role.Factory = Factory<AccountType>.Current;
			// Only account types whose authority level id is 2 are offered in the role list.
			this.Role.Condition = Expression.Equal("AuthorityLevel.AuthorityLevelID", (int)norteNia.BLL.Security.Static.AuthorityLevels.Administrator);
			this.Role.OrderField = "Name";
		}

		/// <summary>
		/// Load webcontrol
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.AddClearPasswordScripts();
			// An empty last-login field is replaced with the configured "never logged in" text so
			// the read-only field never shows blank.
			if (string.IsNullOrEmpty(this.LastLoginDate.Text))
			{
				this.LastLoginDate.Text = Config<Core.Web.Constants.UI.UI>.Current.NeverLogIn;
			}
		}

		/// <summary>
		/// Adds client scripts to clear password controls on focus
		/// </summary>
		private void AddClearPasswordScripts()
		{
			// The common client script file is referenced because the clear-on-focus handlers
			// registered below call into it.
			ScriptManager.GetCurrent(this.Page).Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName));
			this.ClientScriptManager.RegisterStartUpScript(
				Password.ClientID + Config<JSConstants>.Current.ClearScript,
				string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, Password.ClientID));
			this.ClientScriptManager.RegisterStartUpScript(
				Confirmation.ClientID + Config<JSConstants>.Current.ClearScript,
				string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, Confirmation.ClientID));
		}

		/// <summary>
		/// Validates the view
		/// </summary>
		public override void Validate()
		{
			// Add additional validator
			Confirmation.Template.Validators.Add(new ConfirmValidator(Password.Text, Password.Template.DisplayName));
			// The confirmation validator must be added before base validation runs so that a
			// mismatch marks the form invalid.
			base.Validate();
			if (!this.IsValid)
			{
				// Duplicate-value messages from the shared validator are reworded for users; only
				// the exact phrase "Item with entered" is replaced.
				this.Login.ErrorMessage = this.Login.ErrorMessage.Replace("Item with entered", "A user with this");
				this.Email.ErrorMessage = this.Email.ErrorMessage.Replace("Item with entered", "A user with this");
				this.Email.ErrorMessage = this.Email.ErrorMessage.Replace("Email", "Email address");
			}

			// Set password value
			if (this.Password.IsValid && this.Confirmation.IsValid)
			{
				// The password is copied to the account only when both fields pass, so a
				// mismatched or invalid entry never overwrites the stored password.
				this.Entity.Account.Password = this.Password.Text;
			}
		}

		/// <summary>
		/// Raises the PreRender event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// For an existing administrator with valid fields and no new password typed,
			// placeholder asterisks are written back instead of the real password, and the method
			// returns so the actual text is never echoed to the page.
			if (this.Entity != null && !this.Entity.IsNew && this.Password.IsValid && this.Confirmation.IsValid
				&& (string.IsNullOrEmpty(this.Password.Text) || this.Password.Text == "**********"))
			{
				this.ClientScriptManager.RegisterStartUpScript(
					Password.ClientID + Config<JSConstants>.Current.FillScript,
					string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, Password.ClientID, "**********"));
				this.ClientScriptManager.RegisterStartUpScript(
					Confirmation.ClientID + Config<JSConstants>.Current.FillScript,
					string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, Confirmation.ClientID, "**********"));
				return;
			}

			// New or invalid entries are written back as typed so the user need not retype them;
			// the text is escaped because it is placed inside a script string.
			this.ClientScriptManager.RegisterStartUpScript(
				Password.ClientID + Config<JSConstants>.Current.FillScript,
				string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, Password.ClientID, EncodeScriptString(this.Password.Text)));
			this.ClientScriptManager.RegisterStartUpScript(
				Confirmation.ClientID + Config<JSConstants>.Current.FillScript,
				string.Format(Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, Confirmation.ClientID, EncodeScriptString(this.Confirmation.Text)));
		}

		#endregion		

		#region Helpers

		/// <summary>
		/// Escapes text for use inside a JavaScript string literal
		/// </summary>
		/// <param name="value">Text to escape</param>
		/// <returns>Escaped text</returns>
		private static string EncodeScriptString(string value)
		{
			// Null or empty input is returned unchanged, so a null password yields a null argument
			// to the format call.
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}

			StringBuilder builder = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
				{
					builder.Append(c);
				}
				else
				{
					builder.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
				}
			}

			return builder.ToString();
		}

		/// <summary>
		/// Sets values for admin in the view
		/// </summary>
		private void InitializeAdmin()
		{
			// A new administrator gets an empty account and account type so the bound fields and
			// the password assignment in Validate have objects to write to.
			if (this.Entity != null && this.Entity.IsNew)
			{
				this.Entity.Account = new Account();
				this.Entity.Account.AccountType = new AccountType();
			}
		}

		#endregion
	}
}
