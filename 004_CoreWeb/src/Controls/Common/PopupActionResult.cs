/*
 * Shows the outcome of an action as a client-side success or error popup. If ActionResultSource is
 * not set, OnInit falls back to the parent control when the parent implements IActionResultSource.
 * In OnPreRender, when a result is present, the title is chosen if empty and the message type is
 * set to Notification or Error. The message is then emitted through JSHelper.ShowMessage,
 * optionally anchored to TopElementSelector. The result is then cleared from the source by
 * default, so it is shown only once.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility.JSHelpers;
using Core.Web.Objects.Utility.JSHelpers.Messages;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Constants.UI;


namespace Core.Web.Controls.Common
{
    public class PopupActionResult : FrontControl
    {
        #region Fields
        private string title = string.Empty;
        /// <summary>
        /// Defaults to true, so a result is cleared after one render unless a page turns this off.
        /// </summary>
        private bool clearActionResultAfterRender = true;
        #endregion
        #region Properties
        public IActionResultSource ActionResultSource { get; set; }
        public bool ClearActionResultAfterRender
        {
            get { return clearActionResultAfterRender; }
            set { clearActionResultAfterRender = value; }
        }

        public bool IsModal { get; set; }
        public int TopPosition { get; set; }
        public string TopElementSelector { get; set; }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        #endregion
        #region Overriden Event Handling
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Used only when no source has been assigned explicitly.
            if (ActionResultSource == null && Parent is IActionResultSource)
            {
                ActionResultSource = Parent as IActionResultSource;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (ActionResultSource != null && ActionResultSource.ActionResult != null)
            {
                // The chosen title is stored on the property, so it stays for later renders of the
                // same instance.
                if (string.IsNullOrEmpty(Title))
                {
                    if (ActionResultSource.ActionResult.IsSuccess)
                    {
                        Title = Messages.Current.Success;
                    }
                    else
                    {
                        Title = norteNia.Core.Constants.Messages.Current.OneOrMoreErrors;
                    }
                }
                JQueryMessageArgs messageArgs = new JQueryMessageArgs(Title, IsModal);
                messageArgs.top = TopPosition;
                if (ActionResultSource.ActionResult.IsSuccess)
                {
                    messageArgs.messageType = "Notification";
                }
                else
                {
                    messageArgs.messageType = "Error";
                }
                if (string.IsNullOrEmpty(TopElementSelector))
                {
                    JSHelper.ShowMessage(ClientScriptManager, ContainerSelector, messageArgs, ActionResultSource.ActionResult.Description);
                }
                else
                {
                    JSHelper.ShowMessage(ClientScriptManager, ContainerSelector, TopElementSelector, messageArgs, ActionResultSource.ActionResult.Description);
                }
                if (ClearActionResultAfterRender)
                {
                    // Clears the result on the source itself. For the basket list, that source is
                    // the session action result.
                    ActionResultSource.ActionResult = null;
                }
            }
        }
        #endregion
    }
}
