/*
 * Collects error messages from failed validators under a container and shows them in one error
 * popup during OnPreRender. When ValidationGroup is set, only IGroupValidator controls in that
 * exact group count; otherwise every IValidator is checked. SeeInContainers decides whether
 * PageManager.GetControls is also given typeof(IControlContainer) for its search.
 * ContainerToValidate defaults to the parent control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using norteNia.Controls;
using norteNia.Controls.Utilities;
using norteNia.Controls.Validation;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility.JSHelpers;
using Core.Web.Objects.Utility.JSHelpers.Messages;
using Core.Web.Objects.Utility;
using norteNia.Core.Config.Constants;

namespace Core.Web.Controls.Common
{
    public class PopupValidationSummary : FrontControl
    {
        public readonly string DefaultTitle = norteNia.Core.Constants.Messages.Current.OneOrMoreErrors;
        private string title = norteNia.Core.Constants.Messages.Current.OneOrMoreErrors;
        private string topElementSelector;
        private bool isModal;
        private int topPosition;
        private string validationGroup;
        private Control containerToValidate;

        public string Title
        {
            // A null or empty title falls back to DefaultTitle.
            get { return (string.IsNullOrEmpty(title)) ? DefaultTitle : title; }
            set { title = value; }
        }

        public string TopElementSelector
        {
            get { return topElementSelector; }
            set { topElementSelector = value; }
        }

        public bool IsModal
        {
            get { return isModal; }
            set { isModal = value; }
        }

        public int TopPosition
        {
            get { return topPosition; }
            set { topPosition = value; }
        }

        public string ValidationGroup
        {
            get { return validationGroup; }
            set { validationGroup = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var coll = GetErrorMessages();
            // Emits nothing when there are no messages or the control is hidden.
            if (coll.Count > 0 && Visible)
            {
                var messageArgs = new JQueryMessageArgs(Title, IsModal);
                messageArgs.top = TopPosition;
                if (string.IsNullOrEmpty(TopElementSelector))
                {
                    JSHelper.ShowErrorMessage(ClientScriptManager, ContainerSelector, messageArgs, coll.ToArray());
                }
                else
                {
                    JSHelper.ShowErrorMessage(ClientScriptManager, ContainerSelector, TopElementSelector, messageArgs, coll.ToArray());
                }
            }
        }

        public bool SeeInContainers { get; set; }

        public Control ContainerToValidate
        {
            get
            {
                if (containerToValidate == null)
                    return Parent;
                return containerToValidate;
            }

            set
            {
                containerToValidate = value;
            }
        }

        /// <summary>
        /// Only invalid validators with a non-empty error message contribute. Messages keep the
        /// order in which they are found, and duplicates are kept.
        /// </summary>
        protected virtual List<string> GetErrorMessages()
        {
            var result = new List<string>();

            if (!string.IsNullOrEmpty(ValidationGroup))
            {
                List<IGroupValidator> ctrls;
                if (!SeeInContainers)
                {
                    ctrls = PageManager.GetControls<IGroupValidator>(ContainerToValidate, typeof(IControlContainer));
                }
                else
                {
                    ctrls = PageManager.GetControls<IGroupValidator>(ContainerToValidate);
                }

                foreach (var item in ctrls)
                {
                    // The group match uses string.Equals, so it is exact and case-sensitive.
                    if (ValidationGroup.Equals(item.ValidationGroup) && !item.IsValid && !string.IsNullOrEmpty(item.ErrorMessage))
                    {
                        result.Add(item.ErrorMessage);
                    }
                }
            }
            else
            {
                List<IValidator> ctrls;
                if (!SeeInContainers)
                    ctrls = PageManager.GetControls<IValidator>(ContainerToValidate, typeof(IControlContainer));
                else
                    ctrls = PageManager.GetControls<IValidator>(ContainerToValidate);

                foreach (var item in ctrls)
                {
                    if (!item.IsValid && !string.IsNullOrEmpty(item.ErrorMessage))
                    {
                        result.Add(item.ErrorMessage);
                    }
                }
            }

            return result;
        }
    }
}
