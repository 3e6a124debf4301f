using norteNia.Controls.Collections;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Listing paged by links: LinkPaginator reads its pages and asks it for their addresses.
    /// </summary>
    public interface ILinkPageableControl : IPageable, IPageableUrlProvider
    {
    }
}
