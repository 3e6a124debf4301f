namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Gives the address of a page of a listing; pageNumber is zero-based.
    /// </summary>
    public interface IPageableUrlProvider
    {
        string GetPageUrl(int pageNumber);
    }
}
