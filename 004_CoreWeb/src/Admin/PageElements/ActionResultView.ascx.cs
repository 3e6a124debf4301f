/*
 * Shows the description of the current action result from an assignable source, styled with the
 * success class or the error class. The box is hidden when there is no description. It can clear
 * the source's result once it has rendered, so the same message is not shown again.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using norteNia.Controls;
using norteNia.Controls.Messages;
using norteNia.Core;

using Core.Web.Objects.Controls;
using Core.Web.Objects.Web;
using Core.Web.Objects.Utility;
using Core.DBO.Service;
using Core.Web.Constants;
using Config = norteNia.Core.Config;

namespace Core.Web.Admin.PageElements
{
    public class ActionResultView : BaseControl, IActionResultView
    {
        #region Message rendering

        /// <summary>
        /// When true, Render sets the source's ActionResult to null after writing, so a later
        /// render finds no result.
        /// </summary>
        public bool ClearActionResultAfterRender { get; set; }

        protected HtmlGenericControl ActionResultBox;

        private IActionResultSource actionResultSource;
        /// <summary>
        /// Empty string when the source, its result or the description is missing.
        /// </summary>
        public string Message
        {
            get
            {
                if (ActionResultSource != null &&
                    ActionResultSource.ActionResult != null &&
                    !string.IsNullOrEmpty(ActionResultSource.ActionResult.Description))
                {
                    return ActionResultSource.ActionResult.Description;
                }
                return string.Empty;
            }
        }

        public IActionResultSource ActionResultSource
        {
            get
            {
                return actionResultSource;
            }
            set
            {
                actionResultSource = value;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Visibility depends only on Message, so a result with an empty description still gets
            // a class but stays hidden.
            ActionResultBox.Visible = !string.IsNullOrEmpty(Message);
            if (ActionResultSource != null && ActionResultSource.ActionResult != null)
            {
                // Every result other than Success gets the error class.
                if (ActionResultSource.ActionResult.Result.Equals(ActionResults.Success))
                {
                    ActionResultBox.Attributes["class"] = Config.Constants.Config<CssConstants>.Current.SuccessMessageClass;
                }
                else
                {
                    ActionResultBox.Attributes["class"] = Config.Constants.Config<CssConstants>.Current.ErrorMessageClass;
                }
            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            // The message is written first and only then cleared.
            base.Render(writer);

            if (ClearActionResultAfterRender)
            {
                ActionResultSource.ActionResult = null;
            }
        }

        #endregion
    }
}
