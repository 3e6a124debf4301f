using Core.DBO.Entity.Categories;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page that belongs to a category: the category menu marks it and the listings show it.
    /// </summary>
    public interface ICategoryPage
    {
        Category CurrentCategory { get; }
    }
}
