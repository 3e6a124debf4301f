/*
 * Shared collection of order types. The constructor is public, so separate instances can exist.
 * Instance is guarded by syncRoot, and its setter replaces what later callers receive.
 */
using System;

using norteNia.DAL.Common;

using Core.DBO.Entity.Orders;

namespace Core.DBO.Static
{
  public class OrderTypeCollection : StaticEntityCollection<OrderType>
  {
    public OrderTypeCollection() {}

    private static OrderTypeCollection instance = new OrderTypeCollection();

    protected static readonly object syncRoot = new Object();

    public static OrderTypeCollection Instance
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
