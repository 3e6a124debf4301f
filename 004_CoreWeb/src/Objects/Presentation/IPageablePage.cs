namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page whose address carries the number of the page of a listing (zero-based).
    /// </summary>
    public interface IPageablePage
    {
        int CurrentPage { get; }
    }
}
