/*
 * Shared collection of product types. The constructor is public, so other instances can exist.
 * Instance is read and replaced under syncRoot, and setting it changes what later callers receive.
 */
using System;

using norteNia.DAL.Common;

using Core.DBO.Entity.Products;

namespace Core.DBO.Static
{
  public class ProductTypeCollection : StaticEntityCollection<ProductType>
  {
    public ProductTypeCollection() {}

    private static ProductTypeCollection instance = new ProductTypeCollection();

    protected static readonly object syncRoot = new Object();

    public static ProductTypeCollection Instance
    {
      get 
      {
        lock (syncRoot) // for thread safety
        {
          return instance;
        }
      }
      set
      {
        lock (syncRoot) // for thread safety
        {
          instance = value;
        }
      }
    }
  }
}
