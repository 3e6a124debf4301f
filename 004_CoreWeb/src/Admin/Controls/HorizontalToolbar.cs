/*
 * Renders the buttons of the inherited actions panel as toolbar entries with an image and a title.
 * For each data row of the repeater, the bound handler fills three elements found by fixed IDs in
 * the item template. The anchor gets an onclick script, a tooltip and, when needed, a disabled
 * cursor style; the image gets its source, size and alt text; the title gets the action title.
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
    public class HorizontalToolbar : ActionsPanel
    {
        private const string actionContainerID = "ActionContainer";
        private const string imageID = "ActionImage";
        private const string titleID = "ActionTitle";

        protected void ButtonDataBoundHandler(object sender,
                                              RepeaterItemEventArgs e)
        {
            // Only item and alternating rows hold an ActionButton in DataItem; other row types are
            // skipped before the cast.
            if (e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var button = (ActionButton) e.Item.DataItem;
                IAction action = button.Action;

                RenderActionContainer(button, e);
                RenderActionImage(action, e);
                RenderActionTitle(action, e);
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

        private void RenderActionImage(IAction action,
                                       RepeaterItemEventArgs e)
        {
            var actionImage = (HtmlImage)e.Item.FindControl(imageID);
            // Image data follows the action's enabled state. With no image, the source is empty
            // and both sizes fall back to ActionImage.DefaultSize.
            actionImage.Src = GetImageUrl(action);
            actionImage.Width = GetImageWidth(action);
            actionImage.Height = GetImageHeight(action);
            actionImage.Alt = action.ActionDescription.Title;

        }

        private void RenderActionTitle(IAction action,
                                       RepeaterItemEventArgs e)
        {
            var title = (HtmlGenericControl)e.Item.FindControl(titleID);
            title.InnerHtml = action.ActionDescription.Title;
        }
        
        private string BuildOnClickScript(ActionButton button)
        {
            // Built as the prefix, then any client OnClick code, then the server reference, which
            // is empty for a button that is not server-side.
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
