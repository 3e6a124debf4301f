/*
 * Shared collection of payment types. The constructor is public, so extra instances can exist.
 * Instance is read and replaced under syncRoot, and a set changes what later callers receive.
 */
using System;

using norteNia.DAL.Common;

using Core.DBO.Entity.Orders;

namespace Core.DBO.Static
{
  public class PaymentTypeCollection : StaticEntityCollection<PaymentType>
  {
    public PaymentTypeCollection() {}

    private static PaymentTypeCollection instance = new PaymentTypeCollection();

    protected static readonly object syncRoot = new Object();

    public static PaymentTypeCollection Instance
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
