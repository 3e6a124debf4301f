/*
 * Display data for an action: a title, tooltips and images for the enabled and disabled states,
 * and a confirmation message.
 */
namespace norteNia.BLL.Actions
{
    public interface IActionDescription
    {
        string Title { get; set; }
        string EnabledTooltip { get; set; }
        string DisabledTooltip { get; set; }
        ActionImage EnabledImage { get; set; }
        ActionImage DisabledImage { get; set; }
        string ConfirmationMessage { get; set; }
    }
}
