/*
 * Renders the buttons of the inherited actions panel as clickable titles without images. For each
 * data row of the repeater, the bound handler finds the anchor and the title element by their
 * fixed IDs in the item template. It sets the anchor's onclick script and tooltip, adds a cursor
 * style for disabled actions, and writes the action title as the title element's inner HTML.
 */
using System.Web.UI.HtmlControls;
using System.Text;
using norteNia.BLL.Actions;
using norteNia.Controls;
using norteNia.Core.Validation;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using System.Web.UI.WebControls;

namespace Core.Web.Admin.Controls
{
    public class HorizontalButtonsPanel : ActionsPanel
    {
        private const string actionContainerID = "ActionContainer";
        private const string titleID = "Title";

        protected void ButtonDataBoundHandler(object sender,
                                              RepeaterItemEventArgs e)
        {
            // Only these two row types carry an ActionButton as DataItem; header, footer and
            // separator rows are skipped so the cast does not fail.
            if (e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var button = (ActionButton)e.Item.DataItem;
                IAction action = button.Action;

                RenderActionContainer(button, e);
                RenderTitle(action, e);
            }
        }

        private void RenderActionContainer(ActionButton button,
                                           RepeaterItemEventArgs e)
        {
            var actionContainer = (HtmlAnchor)e.Item.FindControl(actionContainerID);
            actionContainer.Attributes["onclick"] = BuildOnClickScript(button);
            actionContainer.Attributes["title"] = GetTooltip(button.Action);

            if (!button.Action.Enabled)
            {
                actionContainer.Attributes["style"] = Config<CssConstants>.Current.DisabledActionCursorStyle;
            }
        }

        private void RenderTitle(IAction action,
                                 RepeaterItemEventArgs e)
        {
            var title = (HtmlGenericControl)e.Item.FindControl(titleID);
            title.InnerHtml = action.ActionDescription.Title;
        }

        private string BuildOnClickScript(ActionButton button)
        {
            // The script is the prefix, then the button's own client script if any, then the
            // server reference. A button that is not server-side gets an empty reference, so its
            // click runs only client code.
            var onClickScript = new StringBuilder(js.JavascriptPrefix);
            if (!string.IsNullOrEmpty(button.OnClick))
            {
                onClickScript.Append(button.OnClick);
            }
            onClickScript.Append(GetActionReference(button));

            return onClickScript.ToString();
        }
    }
}
