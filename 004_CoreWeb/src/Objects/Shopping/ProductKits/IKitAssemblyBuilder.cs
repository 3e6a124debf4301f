/*
 * A builder can make one kit's assembly, or a list of assemblies from either product objects or
 * product IDs.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.ProductKits;

namespace Core.Web.Objects.Shopping.ProductKits
{
    /// <summary>
    /// Builds the assemblies of product kits.
    /// </summary>
    public interface IKitAssemblyBuilder
    {
        KitAssembly BuildAssembly(ProductKit productKit);

        /// <summary>
        /// The overload taking a list of IDs is for callers that have only the keys.
        /// </summary>
        List<KitAssembly> BuildAssemblies(List<Product> products);

        List<KitAssembly> BuildAssemblies(List<int> productIDs);
    }
}
