/*
 * Shared, swappable collection of order notification types, visible only inside its assembly. The
 * instance is created by a static initializer. Instance reads and writes it under syncRoot, and
 * the setter replaces the object that all later readers get.
 */
using System;

using norteNia.DAL.Common;

using Core.DBO.Entity.Orders;

namespace Core.DBO.Static
{
  internal class OrderNotificationsTypeCollection : StaticEntityCollection<OrderNotificationType>
  {
    protected OrderNotificationsTypeCollection() {}

    private static OrderNotificationsTypeCollection instance = new OrderNotificationsTypeCollection();

    protected static readonly object syncRoot = new Object();

    public static OrderNotificationsTypeCollection Instance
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
