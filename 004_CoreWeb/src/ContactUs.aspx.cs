/*
 * Renders the contact page, which hosts a contact form control with send and reset buttons. OnInit
 * sets the button titles from UI config. OnLoad then builds the two-step breadcrumb path, sets the
 * page title and name, and links the action result view to the request's action result. It also
 * makes the Enter key submit for each input in the form that asks for it. The send and reset
 * handlers pass the work straight to the form control.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

using Core.DBO.Entity;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Web;
using Core.Web.Objects.Utility;

using norteNia.BLL.Controls;
using norteNia.Controls;
using norteNia.Controls.Utilities;
using norteNia.Core.Config.Constants;

namespace Core.Web
{
    public class ContactUs : BaseFrontPage, IBreadCrumbsPage
    {
        protected Core.Web.Controls.Common.PopupValidationSummary PopupSummary;
        protected Core.Web.Controls.Common.PopupActionResult ActionResult;
        protected Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;
        protected norteNia.BLL.Ajax.UpdatePanel ContactUsUpdatePanel;
        protected Core.Web.Controls.Layout.ContactUsControl ContactUsControl;
        protected Core.Web.Controls.Common.SpanButton SendButton;
        protected Core.Web.Controls.Common.SpanButton ResetButton;

        /// <summary>
        /// Filled in OnLoad and exposed through Path for the IBreadCrumbsPage contract. Each
        /// request gets a new page instance, so the items are not added twice.
        /// </summary>
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        /// <summary>
        /// This is the send button's postback script, so pressing Enter in an input does the same
        /// postback as clicking Send.
        /// </summary>
        public string KeyDownScript
        {
            get { return SendButton.PostbackReference; }
        }

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitButtonTitles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            BuildSitePath();
            FillMetadata();

            ActionResult.ActionResultSource = ApplicationInstance.Instance.RequestActionResult;

            // If the postback script is empty, no Enter handlers are attached.
            if (!string.IsNullOrEmpty(KeyDownScript))
            {
                // Only form inputs that implement IAttributeCollection and set IsSubmitOnEnterKey
                // get the handler. Other inputs keep the browser's default Enter behaviour.
                foreach (IAttributeCollection control in PageManager.GetControls<IAttributeCollection>(ContactUsControl))
                {
                    if (control.IsSubmitOnEnterKey)
                    {
                        // The pattern receives the postback script as {0} and is added as an
                        // onkeydown handler.
                        InputsUtility.AddHandler(control, "onkeydown", string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.OnEnterScriptPattern, KeyDownScript));
                    }
                }
            }
        }

        protected void SendHandler(object sender, EventArgs e)
        {
            ContactUsControl.Send();
        }

        protected void ResetFields(object sender, EventArgs e)
        {
            ContactUsControl.ResetFields();
        }

        private void BuildSitePath()
        {
            // The breadcrumbs run from the default content page's header, linked to home, to the
            // contact header, which has no link because it is the current page.
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
            path.Add(new BreadCrumbsItem(Config<UI>.Current.ContactUsHeader));
        }

        private void FillMetadata()
        {
            Metadata.Title = Config<UI>.Current.ContactUsTitle;
            Metadata.Name = Config<UI>.Current.ContactUsTitle;
        }

        private void InitButtonTitles()
        {
            SendButton.Title = Config<UI>.Current.SendMailButtonTitle;
            ResetButton.Title = Config<UI>.Current.ResetFieldsButtonTitle;
        }
    }
}
