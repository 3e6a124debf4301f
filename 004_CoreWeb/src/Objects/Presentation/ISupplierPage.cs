using Core.DBO.Entity.Products;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page that shows the products of one supplier.
    /// </summary>
    public interface ISupplierPage
    {
        Supplier CurrentSupplier { get; }
    }
}
