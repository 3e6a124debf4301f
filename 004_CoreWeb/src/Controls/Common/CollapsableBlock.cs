/*
 * Renders a section whose content the browser can expand and collapse, and keeps the expanded
 * state across postbacks in a hidden form field. Controls from markup or from the Content setter
 * are placed into ContentPlaceHolder. OnLoad restores isExpanded from the posted state field and
 * applies a default CSS class. OnPreRender passes to JSHelper.CollapsableBlock the selectors for
 * the block, the collapsible area, the controller, the controller text and the state field, along
 * with the expanded class and both texts. ControllerText picks the text that matches the current
 * state.
 */
using System;
using System.Collections.Generic;
using fUtility = norteNia.Core.Utilities.TextUtility;
using System.Web.UI;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility.JSHelpers;
using Core.Web.Objects.Utility.JSHelpers.Messages;
using System.Web.UI.WebControls;
using Core.Web.Objects.Utility;
using System.ComponentModel;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using norteNia.Core.Config.Constants;

namespace Core.Web.Controls.Common
{
    public class CollapsableBlock : FrontControl
    {
        /// <summary>
        /// With ClientID "Main_Box", the state field ID becomes "Main_BoxState" and the controller
        /// text ID becomes "Main_BoxText".
        /// </summary>
        private const string stateFieldTemplate = "{0}State";
        private const string controllerTextTemplate = "{0}Text";
        private const string defaultCssClass = "ExpandedSection";
        private List<Control> content;
        private string title = string.Empty;
        private string collapsableAreaCssClass = "ExpandedData";
        private string controllerCssClass = "Controler";
        private string expandedCssClass = "OpenedExpandedSection";
        /// <summary>
        /// Starts collapsed unless set by the page; a posted state in OnLoad overrides this value.
        /// </summary>
        private bool isExpanded = false;
        /// <summary>
        /// Both texts are read from the UI constants when the control is created, and can be
        /// replaced through their properties.
        /// </summary>
        private string expandedText = UI.Current.ExpandedText;
        private string collapsedText = UI.Current.CollapsedText;
        #region Controls
        protected PlaceHolder ContentPlaceHolder;
        #endregion
        #region Properties
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; }
        }

        [Browsable(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public List<Control> Content
        {
            // Created on first access, so markup can add children without the list being assigned
            // first.
            get { return content ?? (content = new List<Control>()); }
            // Replaces every child of the placeholder, so ContentPlaceHolder must already exist
            // and the value must not be null.
            set
            {
                content = value;
                ContentPlaceHolder.Controls.Clear();
                foreach (var item in value)
                {
                    ContentPlaceHolder.Controls.Add(item);
                }
            }
        }

        protected string StateFieldID
        {
            get { return string.Format(stateFieldTemplate, ClientID); }
        }

        protected string ControllerTextID
        {
            get { return string.Format(controllerTextTemplate, ClientID); }
        }

        public string CollapsableAreaCssClass
        {
            get { return collapsableAreaCssClass; }
            set { collapsableAreaCssClass = value; }
        }

        public string ControllerCssClass
        {
            get { return controllerCssClass; }
            set { controllerCssClass = value; }
        }

        public string ExpandedCssClass
        {
            get { return expandedCssClass; }
            set { expandedCssClass = value; }
        }

        protected string ControllerText
        {
            get
            {
                if (!isExpanded)
                {
                    return CollapsedText;
                }
                else
                {
                    return ExpandedText;
                }
            }
        }

        public string ExpandedText
        {
            get { return expandedText; }
            set { expandedText = value; }
        }

        public string CollapsedText
        {
            get { return collapsedText; }
            set { collapsedText = value; }
        }
        #endregion
        #region Overriden Page's methods
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Controls given in markup (<Content>) go into the placeholder.
            if (content != null && ContentPlaceHolder.Controls.Count == 0)
            {
                // Skipped when the placeholder already has children, such as those added by the
                // Content setter, so nothing is added twice.
                foreach (var item in content)
                {
                    ContentPlaceHolder.Controls.Add(item);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Absent on the first request, in which case isExpanded keeps its configured value.
            var state = Request.Form[StateFieldID];
            if (!string.IsNullOrEmpty(state))
            {
                // A non-empty value that does not parse as a boolean sets isExpanded to false,
                // because TryParse writes false on failure.
                bool.TryParse(state, out isExpanded);
            }

            if (string.IsNullOrEmpty(CssClass))
            {
                CssClass = defaultCssClass;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            JQueryCollapsableBoxArgs args = new JQueryCollapsableBoxArgs()
            {
                expandedClass = ExpandedCssClass,
                expandedText = ExpandedText,
                collapsedText = CollapsedText
            };

            // The selectors must match the IDs and classes rendered by the markup: the state field
            // and controller text by ID, and the area and controller by class.
            JSHelper.CollapsableBlock(ClientScriptManager,
                JSHelper.IdSelector(ClientID),
                JSHelper.ClassSelector(CollapsableAreaCssClass),
                JSHelper.ClassSelector(ControllerCssClass),
                JSHelper.IdSelector(ControllerTextID),
                JSHelper.IdSelector(StateFieldID),
                args);
        }
        #endregion
    }
}
