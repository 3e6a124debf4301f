/*
 * Settable image, tooltip and title text for a page title.
 */
namespace norteNia.Controls.PageTitles
{
    public interface IPageTitle
    {
        string Image { get; set; }

        string ToolTip { get; set; }

        string Title { get; set; }
    }
}
