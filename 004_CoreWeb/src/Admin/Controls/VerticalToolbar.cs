/*
 * Renders action buttons as a vertical list inside a repeater, filling each item's "ButtonLink"
 * anchor and "Button" container from the bound ActionButton. Enabled actions show a clickable link
 * styled with the action's image. Disabled ones hide the link and show the title as plain text
 * with the disabled style.
 */
namespace Core.Web.Admin.Controls
{
  using System;
  using System.Text;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using Core.Web.Constants;
  using Core.Web.Objects.Controls;
  using norteNia.BLL.Actions;
  using norteNia.Core.Config.Constants;

  public class VerticalToolbar : ActionsPanel
  {
    private const string buttonContainerID = "Button";

    private const string buttonLinkID = "ButtonLink";

    protected void ButtonDataBoundHandler(object sender, RepeaterItemEventArgs e)
    {
      // Header, footer and separator rows are skipped, since only data rows carry an ActionButton.
      if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
      {
        ActionButton buttonItem = (ActionButton)e.Item.DataItem;
        IAction action = buttonItem.Action;
        // Both controls must exist in the item template, and the casts throw if either has another
        // type.
        HtmlAnchor buttonLink = (HtmlAnchor)e.Item.FindControl(VerticalToolbar.buttonLinkID);
        HtmlGenericControl buttonContainer = (HtmlGenericControl)e.Item.FindControl(VerticalToolbar.buttonContainerID);

        if (action.Enabled)
        {
          buttonLink.Visible = true;
          buttonLink.Attributes["onclick"] = this.BuildOnClickScript(buttonItem);
          buttonLink.Title = GetTooltip(action);
          buttonLink.InnerHtml = action.ActionDescription.Title;

          // The configured pattern receives the action's image URL as its {0} placeholder; the
          // disabled branch does the same with its own pattern.
          buttonContainer.Attributes["style"] = string.Format(
            Config<CssConstants>.Current.VerticalToolBarStylePattern,
            GetImageUrl(action));
        }
        else
        {
          buttonLink.Visible = false;
          buttonContainer.InnerHtml = action.ActionDescription.Title;
          buttonContainer.Attributes["title"] = GetTooltip(action);

          buttonContainer.Attributes["style"] = string.Format(
            Config<CssConstants>.Current.DisabledVerticalToolBarStylePattern,
            GetImageUrl(action));
        }
      }
    }

    private string BuildOnClickScript(ActionButton button)
    {
      // The script is the prefix, then the button's own OnClick if any, then the action reference.
      // For example, OnClick "a();" gives prefix + "a();" + reference.
      StringBuilder onClickScriptBuilder = new StringBuilder(js.JavascriptPrefix);

      if (!string.IsNullOrEmpty(button.OnClick))
      {
        onClickScriptBuilder.Append(button.OnClick);
      }

      onClickScriptBuilder.Append(this.GetActionReference(button));

      return onClickScriptBuilder.ToString();
    }
  }
}
