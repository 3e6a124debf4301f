/*
 * Order line entity with product, price, quantity and discount. A complex item carries nested
 * SubItems of the same type. Save takes the owning order, so each item is persisted against an
 * IOrder.
 */
using System.Collections.Generic;
using norteNia.Core.Commands;
using norteNia.Core.Model;

namespace norteNia.BLL.Payment
{
    public interface IOrderItem : IEntity<int>
    {
        int? ProductID { get; }
        string Title { get; }
        string Description { get; }
        decimal Price { get; }
        int Quantity { get; set;}
        decimal DiscountAmount { get; set;}
        decimal SubTotal { get;}
        string Reference { get;}    
        bool IncludeVAT { get; }    
        bool IsDigital { get; }

        bool IsComplex { get;}
        IList<IOrderItem> SubItems { get;}
        CommandResultInfo Save(IOrder order);
    }

}
