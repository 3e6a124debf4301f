/*
 * Base class for front-end controls that gives them jQuery selectors, message display and money
 * formatting. Each Show method passes the configured form selector as the container and this
 * control's client ID selector as the root to JSHelper, along with the message args. The overloads
 * without a top offset pass 0. The money helpers pass the work to Currency. HtmlHelper is created
 * once per control instance.
 */
using System;

using Core.Web.Objects.Utility;
using Core.Web.Objects.Utility.JSHelpers;
using Core.Web.Objects.Utility.JSHelpers.Messages;

using norteNia.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls
{
    public class FrontControl : CoreBaseControl
    {
        private readonly HtmlHelper htmlHelper = new HtmlHelper();

        /// <summary>
        /// Built from ClientID, so it targets this control's rendered element and differs between
        /// repeated instances.
        /// </summary>
        public virtual string RootSelector
        {
            get { return Utility.JSHelpers.JSHelper.IdSelector(ClientID); }
        }

        /// <summary>
        /// Messages are placed within the form selector from config, and subclasses can narrow this
        /// by overriding it.
        /// </summary>
        protected virtual string ContainerSelector
        {
            get { return Config<Core.Web.Constants.JSConstants>.Current.JQueryFormSelector; }
        }

        public HtmlHelper Html
        {
            get { return htmlHelper; }
        }

        #region Messages

        #region Shows

        public void ShowMessage(JQueryMessageArgs args, string message)
        {
            JSHelper.ShowMessage(ClientScriptManager, ContainerSelector, RootSelector, args, message);
        }

        public void ShowErrorMessage(string title, bool isModal, int top, string message)
        {
            // The args hold the title, the modal flag and a vertical offset, and top is set after
            // construction.
            JQueryMessageArgs args = new JQueryMessageArgs(title, isModal);
            args.top = top;
            JSHelper.ShowErrorMessage(ClientScriptManager, ContainerSelector, RootSelector, args, message);
        }

        public void ShowErrorMessage(string title, bool isModal, string message)
        {
            ShowErrorMessage(title, isModal, 0, message);
        }

        /// <summary>
        /// Same as ShowErrorMessage except that it passes an array, so several errors appear in one
        /// message.
        /// </summary>
        public void ShowErrorMessages(string title, bool isModal, int top, string[] messages)
        {
            JQueryMessageArgs args = new JQueryMessageArgs(title, isModal);
            args.top = top;
            JSHelper.ShowErrorMessage(ClientScriptManager, ContainerSelector, RootSelector, args, messages);
        }

        public void ShowErrorMessages(string title, bool isModal, string[] messages)
        {
            ShowErrorMessages(title, isModal, 0, messages);
        }

        public void ShowNotificationMessage(string title, bool isModal, int top, string message)
        {
            JQueryMessageArgs args = new JQueryMessageArgs(title, isModal);
            args.top = top;
            JSHelper.ShowNotificationMessage(ClientScriptManager, ContainerSelector, RootSelector, args, message);
        }

        public void ShowNotificationMessage(string title, bool isModal, string message)
        {
            ShowNotificationMessage(title, isModal, 0, message);
        }

        #endregion

        #endregion

        protected string SystemMoney(Nullable<decimal> money)
        {
            return Currency.SystemMoney(money);
        }

        protected string SystemMoney(object money)
        {
            // The "as" cast gives null for anything that is not a boxed decimal, so a boxed int 5
            // arrives as null and not as 5.
            return SystemMoney(money as Nullable<decimal>);
        }

        protected string UserMoney(Nullable<decimal> money)
        {
            return Currency.UserMoney(money);
        }

        protected string UserMoney(object money)
        {
            return UserMoney(money as Nullable<decimal>);
        }
    }
}
