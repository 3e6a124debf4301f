/*
 * Contract for one accordion item: title, CSS classes for normal, active and content states,
 * client IDs for item, title and content, inner placeholder, and rendering.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace norteNia.Controls.Accordions
{
    public interface IAccordionItem
    {
        string Title { get; set; }

        string ActiveCssClass { get; set; }

        string CssClass { get; set; }

        bool Active { get; set; }

        string ContentCssClass { get; set; }

        string ClientID { get; }

        string TitleID { get; }

        string ContentID { get; }

        PlaceHolder InnerContent { get; }

        void RenderControl(HtmlTextWriter writer);
    }
}
