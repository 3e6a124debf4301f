using Core.DBO.Entity.Content;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page or control that shows one content page.
    /// </summary>
    public interface IContentPage
    {
        ContentPage ContentPage { get; }
    }
}
