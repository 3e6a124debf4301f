namespace Core.Web.Objects.Shopping.ProductKits
{
    /// <summary>
    /// Control that has built the kit assemblies of the products it lists.
    /// </summary>
    public interface IKitAssemblyItemProvider
    {
        /// <summary>
        /// Null when the product has no kit assembly.
        /// </summary>
        KitAssembly GetKitAssembly(int productID);
    }
}
