/*
 * Shared collection of payment order statuses. Because the constructor is public, other instances
 * are possible besides Instance. Reads and writes of Instance go through syncRoot, and assigning
 * it swaps the object later callers get.
 */
using System;

using norteNia.DAL.Common;

using Core.DBO.Entity.Orders;

namespace Core.DBO.Static
{
  public class PaymentOrderStatusCollection : StaticEntityCollection<PaymentOrderStatus>
  {
    public PaymentOrderStatusCollection() {}

    private static PaymentOrderStatusCollection instance = new PaymentOrderStatusCollection();

    protected static readonly object syncRoot = new Object();

    public static PaymentOrderStatusCollection Instance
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
