/*
 * Order entity keyed by int. It exposes its identifiers, posting date, monetary breakdown,
 * currency, customer and line items, plus status flags that callers can change and then persist
 * through Save.
 */
using System;
using System.Collections.Generic;
using norteNia.Core.Commands;
using norteNia.Core.Currency;
using norteNia.Core.Model;

namespace norteNia.BLL.Payment
{
    public interface IOrder : IEntity<int>
    {
        string OrderID { get;}
        string TransactionID { get; set;}
        DateTime PostedDate { get;}
        decimal Total { get;}
        decimal VAT { get;}
        decimal DeliveryAmount { get;}
        IDelivery Delivery { get;}
        decimal DiscountAmount { get;}
        decimal GiftVouchersAmount { get;}
        decimal GrandTotal { get;}
        ICurrencyInfo Currency { get;}
        string Email { get;}
        ICustomer Customer { get;}
        IEnumerable<IOrderItem> Items { get;}

        /// <summary>
        /// Status is held as four separate settable flags rather than one value, so nothing in this
        /// contract stops more than one of them from being true at once.
        /// </summary>
        bool IsDispatched { get; set;}
        bool IsPending { get; set;}
        bool IsCanceled { get; set;}
        bool IsConfirmed { get; set; }

        CommandResultInfo Save();
    }
}
