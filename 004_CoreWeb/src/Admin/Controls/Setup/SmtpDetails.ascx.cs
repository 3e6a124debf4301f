/*
 * Setup wizard step that collects the SMTP server, user and password. Init wires the Next and
 * Previous buttons to named postback actions. Next validates the fields, including that the
 * confirmation matches the password, copies them into the shared setup context and then raises the
 * next-step event. Previous raises its event without saving. Server and user are prefilled from
 * that context on data binding.
 */
namespace Core.Web.Admin.Controls.Setup
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    using norteNia.Core;
    using norteNia.BLL.Web;
    using norteNia.Controls;
    using norteNia.Validation.Validators;

    using Core.Web.Objects.Setup;
    using Core.Web.Objects.Controls;
    using Core.Web.Admin.PageElements;
    using Core.Web.Constants;
    using Core.Web.Constants.UI;
    using norteNia.Core.Config.Constants;
    using Constants = Core.Web.Constants.Constants;

    using BaseApplication = norteNia.BLL.Web.BaseApplication;

    public partial class SmtpDetails : SetupStepControl
    {
        #region Overrides of UserControl

        #region Controls

        protected ValidationSummary Errors;
        protected ActionResultView CustomActionResult;
        protected CollapsableBox Messages;

        protected FieldView SMTPServerFieldView; 
        protected TextBox SMTPServerField;
        protected FieldView FTPUserFieldView;
        protected TextBox SMTPUserField;
        protected FieldView SMTPPasswordFieldView;
        protected TextBox SMTPPasswordField;
        protected FieldView ConfirmSMTPPasswordFieldView;
        protected TextBox ConfirmSMTPPasswordField;
        
        protected SpanButton Previous;
        protected SpanButton Next;
        
        #endregion
        
        public override string Title
        {
            get
            {
                return Config<UI>.Current.SmtpDetailsStepTitle;
            }
        }
        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddScriptReferences();

            // Each action name maps to a handler, and each button's action is the postback
            // reference for that same name, so clicking a button runs the matching handler.
            AddHandler(Config<Actions>.Current.NextStep, NextStepHandler);
            AddHandler(Config<Actions>.Current.PreviousStep, PrevStepHandler);
            
            Next.Action = GetPostBackEventReference(Config<Actions>.Current.NextStep);
            Previous.Action = GetPostBackEventReference(Config<Actions>.Current.PreviousStep);
            CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
        }


        public override void DataBind()
        {
            // Only server and user are filled in; neither password box is set here.
            SMTPServerField.Text = Objects.Setup.Context.Current.SmtpServer;
            SMTPUserField.Text = Objects.Setup.Context.Current.SmtpUser;

            base.DataBind();
        }

        public override void Validate()
        {
            // Added before base validation so the confirmation box is checked against the password
            // text posted in this request.
            ConfirmSMTPPasswordField.Template.Validators.Add(new ConfirmValidator(SMTPPasswordField.Text, SMTPPasswordField.Template.DisplayName)); 
 
            base.Validate();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            AddPasswordScripts();
        }

        #endregion

        private void NextStepHandler(Dictionary<string, string> actionArgs)
        {
            Validate();

            // On invalid input nothing is saved and no next-step event is raised.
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

        private void AddScriptReferences()
        {
            // Uses the page's ScriptManager when one exists; otherwise registers the same common
            // script file through the page's client script include.
            ScriptManager scriptManager = ScriptManager.GetCurrent(this.Page);

            if (scriptManager != null)
            {
                scriptManager.Scripts.Add(new ScriptReference(BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName));
            }
            else
            {
                this.Page.ClientScript.RegisterClientScriptInclude("CommonScript", (BaseApplication.ApplicationPath + Config<JSConstants>.Current.CommonClientScriptFileName));
            }
        }

        /// <summary>
        /// Registers a startup script for each password box, built from the focus-clear template
        /// and keyed by the box's client ID so the two do not collide.
        /// </summary>
        private void AddPasswordScripts()
        {
            this.ClientScriptManager.RegisterStartUpScript(SMTPPasswordField.ClientID + Config<JSConstants>.Current.ClearScript,
                                      string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, SMTPPasswordField.ClientID));
            this.ClientScriptManager.RegisterStartUpScript(ConfirmSMTPPasswordField.ClientID + Config<JSConstants>.Current.ClearScript,
                                      string.Format(Config<JSConstants>.Current.AddClearHandlerOnFocusTemplate, ConfirmSMTPPasswordField.ClientID));
        }
        
        private void SaveData()
        {
            // Writes into the shared setup context; DataBind reads server and user back from it.
            Objects.Setup.Context.Current.SmtpServer = SMTPServerField.Text;
            Objects.Setup.Context.Current.SmtpPassword = SMTPPasswordField.Text;
            Objects.Setup.Context.Current.SmtpUser = SMTPUserField.Text;
        }
    }
}
