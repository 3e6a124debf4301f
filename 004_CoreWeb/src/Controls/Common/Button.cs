/*
 * Button control that turns a posted-back submit action into a Click event. OnInit registers the
 * handler for the submit action. That handler raises Click, with EventArgs.Empty, only when there
 * are subscribers. PostbackReference gives client script that posts the submit action back,
 * wrapped in a confirmation template when Confirmation is set.
 */
using System;
using System.Collections.Generic;

namespace Core.Web.Controls.Common
{
    public class Button : norteNia.Controls.BaseControl
    {
        #region Fields

        #endregion

        #region Events

        public event EventHandler Click;

        #endregion

        #region Properties

        public string PostbackReference
        {
            get
            {
                string value = GetPostBackEventReference(actions.Submit);
                if (!string.IsNullOrEmpty(Confirmation))
                {
                    // The template receives the confirmation text as {0} and the postback script
                    // as {1}, so the postback depends on the confirmation.
                    value = string.Format(js.ConfirmationScriptTemplate, Confirmation, value);
                }
                return value;
            }
        }

        public string Confirmation { get; set; }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddHandler(actions.Submit, ClickEventHandler);

        }

        private void ClickEventHandler(Dictionary<string, string> actionArgs)
        {
            FireClicked();
        }

        #region Methods

        private void FireClicked()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
