namespace Core.Web.Objects.Web
{
    /// <summary>
    /// Marks the storage of the category tree shown on the storefront (CategoryStorage).
    /// </summary>
    public interface ICategoryStorage
    {
    }
}
