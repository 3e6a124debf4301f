/*
 * Base for panels that show action buttons through a repeater and run the chosen action on
 * postback. On load the repeater is bound to the button list, and each bound row is paired with
 * its action. Before rendering, each row's visibility follows its action's Visible flag, and the
 * panel hides itself when no row is visible. Each server-side button posts back a pattern carrying
 * its list index, which the registered handler parses to run that button's action.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Core.Validation;
using Core.Web.Constants;
using System.Web.UI;
using Graphics=System.Drawing.Graphics;
using System.Web.UI.WebControls;

namespace Core.Web.Objects.Controls
{
    public class ActionsPanel : BaseControl, IPermissionControl
    {
        protected Repeater ButtonsView;

        private readonly List<ActionButton> buttons = new List<ActionButton>();
        /// <summary>
        /// Filled during data binding with each action and its repeater row, then read in
        /// OnPreRender to sync row visibility.
        /// </summary>
        private readonly List<KeyValuePair<IAction, Control>> actionControls = new List<KeyValuePair<IAction, Control>>();

        private Dictionary<IAction, string> actionReferences;

        private bool shouldUpdateVisibility = true;
        private PermissionTypes controlPermission = PermissionTypes.Write;
        private PermissionTypes minimalPermissionLevel = PermissionTypes.Write;

        public List<ActionButton> Buttons
        {
            get { return buttons; }
        }

        public bool ShouldUpdateVisibility
        {
            get { return shouldUpdateVisibility; }
            set { shouldUpdateVisibility = value; }
        }

        public PermissionTypes ControlPermission
        {
            get { return controlPermission; }
            // Setting the panel permission also pushes it to every button already added; buttons
            // added later keep their own value.
            set
            {
                controlPermission = value;

                foreach (ActionButton button in buttons)
                {
                    button.ControlPermission = value;
                }
            }
        }

        public PermissionTypes MinimalPermissionLevel
        {
            get { return minimalPermissionLevel; }
            set { minimalPermissionLevel = value; }
        }

        private Dictionary<IAction, string> ActionReferences
        {
            get
            {
                // Built once from the buttons present at first access, keyed by action, with each
                // button's list position as its index. Three buttons give indices 0, 1 and 2.
                // Buttons added afterwards are not in the cache, so looking them up throws, and
                // two buttons sharing one action make Add throw.
                if (actionReferences == null)
                {
                    actionReferences = new Dictionary<IAction, string>(buttons.Count);

                    int index = 0;
                    foreach (ActionButton button in buttons)
                    {
                        actionReferences.Add(button.Action,
                                             GetActionReference(button.Action, index));

                        index++;
                    }
                }

                return actionReferences;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Registered under the configured action pattern, so postbacks built by
            // GetActionReference are routed to ActionHandler.
            AddHandler(Config<Core.Web.Constants.Actions>.Current.ActionsPanelActionPattern, ActionHandler);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DataBind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Runs before UpdateVisibility so that rows of invisible actions are already hidden
            // when the panel decides whether to show itself.
            foreach (KeyValuePair<IAction, Control> actionControl in actionControls)
            {
                actionControl.Value.Visible = actionControl.Key.Visible;
            }

            if (ShouldUpdateVisibility)
            {
                UpdateVisibility();
            }

            base.OnPreRender(e);
        }

        private void UpdateVisibility()
        {
            // An empty button list leaves this false, so a panel with no buttons hides itself.
            bool anyButtonVisible = false;

            foreach (RepeaterItem item in this.ButtonsView.Items)
            {
                if (item.Visible)
                {
                    anyButtonVisible = true;
                }
            }

            this.Visible = anyButtonVisible;
        }

        /// <summary>
        /// The data source and row handler are set before base.DataBind, so the repeater binds the
        /// current button list and records each row in actionControls.
        /// </summary>
        public override void DataBind()
        {
            ButtonsView.DataSource = Buttons;
            ButtonsView.ItemDataBound += ActionButtonDataBoundHandler;

            base.DataBind();
        }

        private void ActionHandler(Dictionary<string, string> actionArgs)
        {
            int index;
            // Runs an action only when the index parameter is present, parses as an integer and
            // falls inside the button list. For example, "1" with three buttons runs the second
            // button's action, while "5", "-1" or "abc" do nothing.
            if (actionArgs.ContainsKey(Config<Core.Web.Constants.Actions>.Current.IndexActionParameter) &&
                int.TryParse(actionArgs[Config<Core.Web.Constants.Actions>.Current.IndexActionParameter],
                             out index))
            {
                if (index >= 0 && index < Buttons.Count)
                {
                    Buttons[index].Action.DoAction();
                }
            }
        }

        public void AddButton(IAction action)
        {
            AddButton(action, HorizontalAlignment.Left);
        }

        public void AddButton(IAction action, HorizontalAlignment alignment)
        {
            AddButton(new ActionButton(action, alignment));
        }

        public void AddButton(ActionButton button)
        {
            buttons.Add(button);
        }

        private string GetActionReference(IAction action,
                                          int index)
        {
            string res;
            if (action.Enabled)
            {
                // The configured template is filled with the button index, for example 2 for the
                // third button, which ActionHandler later parses back.
                res = GetPostBackEventReference(string.Format(Config<Core.Web.Constants.Actions>.Current.ActionsPanelActionTemplate, index));

                if (action.NeedConfirmation)
                {
                    // Actions that need confirmation wrap the postback in the configured
                    // confirmation script with the action's message.
                    res = string.Format(js.ConfirmationScriptTemplate, action.ActionDescription.ConfirmationMessage, res);
                }
            }
            else
            {
                // A disabled action gets a script expression that does nothing when clicked.
                res = "void(0)";
            }

            return res;
        }

        public string GetActionReference(ActionButton button)
        {
            string res = string.Empty;

            // A client-only button gets an empty reference, so only its own OnClick script runs.
            if (button.IsServerSide)
            {
                res = ActionReferences[button.Action];
            }

            return res;
        }

        protected static string GetTooltip(IAction action)
        {
            string tooltip = action.Enabled
                                 ? action.ActionDescription.EnabledTooltip
                                 : action.ActionDescription.DisabledTooltip;

            // Null and empty tooltips both become an empty string.
            if (string.IsNullOrEmpty(tooltip))
            {
                return string.Empty;
            }

            return tooltip;
        }

        protected static string GetImageUrl(IAction action)
        {
            string res = string.Empty;

            ActionImage image = action.Enabled
                                    ? action.ActionDescription.EnabledImage
                                    : action.ActionDescription.DisabledImage;
            if (image != null &&
                !String.IsNullOrEmpty(image.Url))
            {
                // The image URL is prefixed with the application path; with no image or an empty
                // URL, the result stays empty.
                res = BaseApplication.ApplicationPath + image.Url;
            }

            return res;
        }

        protected static int GetImageWidth(IAction action)
        {
            // Falls back to ActionImage.DefaultSize only when the action has no image for its
            // current state; otherwise the image's own width is used, even if it is zero.
            int res = ActionImage.DefaultSize;

            ActionImage image = action.Enabled
                                    ? action.ActionDescription.EnabledImage
                                    : action.ActionDescription.DisabledImage;
            if (image != null)
            {
                res = image.Width;
            }

            return res;
        }

        protected static int GetImageHeight(IAction action)
        {
            int res = ActionImage.DefaultSize;

            ActionImage image = action.Enabled
                                    ? action.ActionDescription.EnabledImage
                                    : action.ActionDescription.DisabledImage;
            if (image != null)
            {
                res = image.Height;
            }

            return res;
        }

        protected void ActionButtonDataBoundHandler(object sender,
                                                    RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var button = (ActionButton)e.Item.DataItem;

                // Pairs the action with its whole repeater row, so OnPreRender can hide the row
                // when the action is not visible.
                actionControls.Add(new KeyValuePair<IAction, Control>(button.Action, e.Item));
            }
       }
    }
}
