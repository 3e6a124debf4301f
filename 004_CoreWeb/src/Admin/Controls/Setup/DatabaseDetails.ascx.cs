/*
 * First step of the setup wizard for database details: it collects host, user name, password and
 * database name, and proves them by opening and closing a real connection before saving them. Next
 * and Test both run validation, and ConnectionStringValidator then builds a connection string from
 * the configured template. Only Next copies the fields into the shared setup Context and moves on.
 * The stored password never goes back to the page: a startup script fills the field with a fixed
 * mask or echoes the typed text, and a posted mask means "keep the stored password".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using norteNia.DAL.Common;

namespace Core.Web.Admin.Controls.Setup
{
	using Constants = norteNia.Core.Config.Constants;
	using TextBox = Core.Web.Objects.Controls.TextBox;
	using FieldView = Core.Web.Objects.Controls.FieldView;
	using CustomValidator = norteNia.Controls.Inputs.CustomValidator;

	public class DatabaseDetails : SetupStepControl
	{
		/// <summary>
		/// Stands in for an already stored password; a post-back carrying exactly this text means
		/// the user did not retype it.
		/// </summary>
		private const string PasswordMask = "************";

		#region Child Controls

		protected PageElements.ValidationSummary		Errors;
		protected PageElements.ActionResultView			CustomActionResult;
		protected norteNia.Controls.CollapsableBox	Messages;
		
		protected FieldView				HostFieldView;
		protected TextBox				HostField;

		protected FieldView				UsernameFieldView;
		protected TextBox				UsernameField;

		protected FieldView				PasswordFieldView;
		protected TextBox				PasswordField;

		protected FieldView				DatabaseFieldView;
		protected TextBox				DatabaseField;

		protected CustomValidator		ConnectionStringValidator;
		
		protected PageElements.SpanButton				Previous;
		protected PageElements.SpanButton				Next;
		protected PageElements.SpanButton				Test;

		#endregion

		public override string Title
		{
			get
			{
				return Constants.Config<Core.Web.Constants.UI.UI>.Current.DatabaseDetailsStepTitle;
			}
		}

		/// <summary>
		/// Each button is wired to post back its action name, and AddHandler maps that name to the
		/// handler here.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

            AddScriptReferences();

			AddHandler(Constants.Config<Actions>.Current.PreviousStep, PrevStepHandler);
            AddHandler(Constants.Config<Actions>.Current.NextStep, NextStepHandler);
			AddHandler(Constants.Config<Actions>.Current.Test, TestHandler);

			Previous.Action = GetPostBackEventReference(Constants.Config<Actions>.Current.PreviousStep);
            Next.Action = GetPostBackEventReference(Constants.Config<Actions>.Current.NextStep);
            Test.Action = GetPostBackEventReference(Constants.Config<Actions>.Current.Test);

			CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
			ConnectionStringValidator.ErrorMessage = Constants.Config<InstallationConfig>.Current.ConnectionStringErrorMessage;
		}

		/// <summary>
		/// The password is left out on purpose; it reaches the browser only through the script in
		/// AddPasswordScripts.
		/// </summary>
		public override void DataBind()
		{
			HostField.Text = Core.Web.Objects.Setup.Context.Current.Host;
			UsernameField.Text = Core.Web.Objects.Setup.Context.Current.Username;
			DatabaseField.Text = Core.Web.Objects.Setup.Context.Current.Database;

			base.DataBind();
		}

		/// <summary>
		/// Runs after the post-back handlers, so the password script sees the field's validity as
		/// set by Validate.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			AddPasswordScripts();
		}

		private void PrevStepHandler(Dictionary<string, string> actionArgs)
		{
			FirePreviousStepEvent();
		}

		/// <summary>
		/// Validate also runs ValidateConnectionString, so the data is saved and the wizard
		/// advances only after a real connection succeeded.
		/// </summary>
		private void NextStepHandler(Dictionary<string, string> actionArgs)
		{
			Validate();
			if (IsValid)
			{
				SaveData();
				FireNextStepEvent();
			}
		}

		/// <summary>
		/// Same check as Next but nothing is saved; on failure the validator's message shows in the
		/// summary instead of the success result.
		/// </summary>
		private void TestHandler(Dictionary<string, string> actionArgs)
		{
			Validate();
			if (IsValid)
			{
				ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, Constants.Config<InstallationConfig>.Current.ConnectionStringSuccessMessage);
			}
		}

		protected void ValidateConnectionString(object source, ServerValidateEventArgs args)
		{
			// Checking the individual fields first keeps a failed connection attempt from adding a
			// second error for input that is already reported as bad.
			if (!HostField.IsValid || !UsernameField.IsValid || !PasswordField.IsValid || !DatabaseField.IsValid)
			{
				// Not validate if other validators fire errors
				args.IsValid = true;
				return;
			}
			
			try
			{
				string password = PasswordField.Text;
				// For example, with "pw1" stored and the mask posted back, the connection is tried
				// with "pw1".
				if (PasswordMask.Equals(password))
				{
					password = Core.Web.Objects.Setup.Context.Current.Password;
				}

				// The template gets its values by position: {0} host, {1} user name, {2} password,
				// {3} database.
				string connectionString = string.Format(Constants.Config<InstallationConfig>.Current.ConnectionStringTemplate, HostField.Text, UsernameField.Text, password, DatabaseField.Text);
				// The connection is opened only to prove the settings and is closed right away;
				// any exception is logged, and the user sees just the validator's message.
				Database.Current.Connect(connectionString);
				Database.Current.Disconnect();
				args.IsValid = true;
			}
			catch (Exception exception)
			{
				Logger.LogException(exception);
				args.IsValid = false;
			}
		}

		/// <summary>
		/// Called only after validation passed. The connection string is rebuilt from the context
		/// values, so a masked field still yields the stored password.
		/// </summary>
		private void SaveData()
		{
			Core.Web.Objects.Setup.Context context = Core.Web.Objects.Setup.Context.Current;

			context.Host = HostField.Text;
			context.Username = UsernameField.Text;
			if (!PasswordMask.Equals(PasswordField.Text))
			{
				context.Password = PasswordField.Text;
			}
			context.Database = DatabaseField.Text;
			context.ConnectionString = string.Format(Constants.Config<InstallationConfig>.Current.ConnectionStringTemplate, context.Host, context.Username, context.Password, context.Database);
			
			// Turns the configured virtual path into a physical path while the request's Server
			// object is available.
			context.ProductImagesPath = Server.MapPath(Constants.Config<UrlConstants>.Current.BaseVirtualUrl + Constants.Config<UploadConfig>.Current.ProductImagesDirectory);
		}

        /// <summary>
        /// On pages with a ScriptManager, scripts must be registered through it; otherwise the
        /// include is registered under the key "CommonScript", so repeated calls add it only once.
        /// </summary>
        private void AddScriptReferences()
        {
            ScriptManager scriptManager = ScriptManager.GetCurrent(Page);
            if (scriptManager != null)
            {
                scriptManager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Constants.Config<JSConstants>.Current.CommonClientScriptFileName));
            }
            else
            {
                Page.ClientScript.RegisterClientScriptInclude("CommonScript", BaseApplication.ApplicationPath + Constants.Config<JSConstants>.Current.CommonClientScriptFileName);
            }
        }   

		private void AddPasswordScripts()
		{
			// Registers a script that clears the field on focus, so a click into a masked field
			// starts with an empty box.
			ClientScriptManager.RegisterStartUpScript(PasswordField.ClientID + Constants.Config<JSConstants>.Current.ClearScript, 
						string.Format(Constants.Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, PasswordField.ClientID));

			// When a password is already stored, the field is valid and no new password was typed,
			// the mask is filled in so the real value never reaches the page; otherwise the posted
			// text is echoed back.
			if (!String.IsNullOrEmpty(Core.Web.Objects.Setup.Context.Current.Password) && PasswordField.IsValid
				&& (String.IsNullOrEmpty(PasswordField.Text) || PasswordMask.Equals(PasswordField.Text)))
			{
				ClientScriptManager.RegisterStartUpScript(PasswordField.ClientID + Constants.Config<JSConstants>.Current.FillScript, 
							string.Format(Constants.Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, PasswordField.ClientID, PasswordMask));
			}
			else
			{
				// The typed text goes inside a script literal, so it is encoded first.
				ClientScriptManager.RegisterStartUpScript(PasswordField.ClientID + Constants.Config<JSConstants>.Current.FillScript, 
							string.Format(Constants.Config<JSConstants>.Current.AddFillHandlerOnLoadTemplate, PasswordField.ClientID, EncodeJavaScriptString(PasswordField.Text)));
			}
		}

		private static string EncodeJavaScriptString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}

			StringBuilder builder = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == ' ')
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
	}
}
