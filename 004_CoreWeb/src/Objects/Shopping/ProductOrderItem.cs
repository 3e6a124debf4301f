/*
 * Wraps a single catalogue product as an order line with no sub-items, reading its reference,
 * title, price and flags from the product on each access. The first Save copies those values,
 * together with quantity and discount, into a new payment order item record and stores it. Later
 * calls to Save rewrite that record only when the quantity has changed. A failed first save leaves
 * the item unsaved, so the next call starts again.
 */
using System.Collections;
using System.Collections.Generic;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Orders;
using norteNia.BLL.Payment;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// Product order item
    /// </summary>
    public class ProductOrderItem : IOrderItem
    {
        private readonly Product product;
        /// <summary>
        /// Stays null until the first Save succeeds; after that Save only updates the quantity.
        /// </summary>
        private PaymentOrderItem orderItem;
        private int quantity = 1;

        public ProductOrderItem(Product product, int quantity)
        {
            this.product = product;
            this.quantity = quantity;
        }

        #region IOrderItem Members

        public int ID
        {
            get
            {
                var id = 0;
                // Zero stands for an item whose record has not been created yet or has no
                // identifier yet.
                if (orderItem != null && orderItem.PaymentOrderItemID != null)
                {
                    id = orderItem.PaymentOrderItemID.Value;
                }
                return id;
            }
            set
            {
                // Ignored before the first Save, because there is no record to carry the value.
                if (orderItem != null)
                {
                    orderItem.PaymentOrderItemID = value;
                }
            }
        }

        public string EntityTitle
        {
            get { return Title; }
        }

        public int? ProductID
        {
            get { return product.ProductID; }
        }

        public string Reference
        {
            get { return product.Reference; }
        }

        public string Title
        {
            get { return product.Title; }
        }

        public string Description
        {
            get { return product.Description; }
        }

        public decimal Price
        {
            get { return product.Price; }
        }

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public decimal SubTotal
        {
            // For example, a price of 4.00 with quantity 5 gives 20.00; DiscountAmount is not
            // subtracted here.
            get { return Price * Quantity; }
        }

        public decimal DiscountAmount
        {
            // Copied into the record only when the record is first created; a later change does
            // not reach the stored item, because updates write only the quantity.
            get; set;
        }

        public bool IncludeVAT
        {
            get
            {
                var include = false;
                // A product with no VAT flag is treated as excluding VAT.
                if (product.IncludeVAT != null)
                {
                    include = product.IncludeVAT.Value;
                }
                return include;
            }
        }

        public bool IsDigital
        {
            get { return product.IsDigital; }
        }
        
        public bool IsComplex
        {
            get { return false; }
        }

        /// <summary>
        /// One shared empty list serves every instance, so anything added to it would appear in the
        /// sub-items of all product lines.
        /// </summary>
        private static readonly IList<IOrderItem> emptyList = new List<IOrderItem>();
        public IList<IOrderItem> SubItems
        {
            get { return emptyList; }
        }

        public CommandResultInfo Save(IOrder order)
        {
            if (orderItem == null)
            {
                return SaveNewOrderItem(order);
            }
            // When the quantity is unchanged, nothing is written and a new default result is
            // returned.
            if(orderItem.Quantity != Quantity)
            {
                return UpdateQuantity();
            }
            return new CommandResultInfo();
        }

        #endregion

        private CommandResultInfo SaveNewOrderItem(IOrder order)
        {
            orderItem = new PaymentOrderItem();
            orderItem.Product = product;
            orderItem.Reference = Reference;
            orderItem.Title = Title;
            orderItem.Description = Description;
            orderItem.Price = Price;
            orderItem.Quantity = Quantity;
            orderItem.DiscountAmount = DiscountAmount;
            orderItem.IsDigital = IsDigital;
            orderItem.IncludeVAT = IncludeVAT;
            // An order that is not a PaymentOrder becomes null through the as cast, so the record
            // gets no parent order.
            orderItem.PaymentOrder = order as PaymentOrder;
            orderItem.IsComplex = IsComplex;
            var result = orderItem.Save();
            if (!result.IsSuccess)
            {
                // Clearing the record makes the next Save create it afresh instead of treating the
                // failed one as stored.
                orderItem = null;
            }
            return result;
        }

        private CommandResultInfo UpdateQuantity()
        {
            orderItem.Quantity = Quantity;
            return orderItem.Save();
        }
    }
}
