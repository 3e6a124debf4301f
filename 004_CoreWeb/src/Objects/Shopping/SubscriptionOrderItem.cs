using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Subscriptions;

using norteNia.BLL.Payment;
using norteNia.Core.Commands;
using norteNia.Core.Model;
using norteNia.DAL.BusinessObjects;
using System.Collections.Generic;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// Represents the item of a customer subscription.
    /// </summary>
    public class SubscriptionOrderItem : IOrderItem, IEntity<int>
    {
        /// <summary>
        /// Shared by all instances because a subscription item never has sub-items.
        /// </summary>
        private static readonly IList<IOrderItem> emptyList = new List<IOrderItem>();
        private readonly SubscriptionOffer subscriptionOffer;
        private readonly Customer customer;
        private PaymentOrderItem orderItem;
        private bool customerSubscriptionSaved;
        /// <summary>
        /// Defaults to one unit; SubTotal is Price times this value.
        /// </summary>
        private int quantity = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriptionOrderItem"/> class.
        /// </summary>
        /// <param name="subscriptionOffer">The subscription offer.</param>
        /// <param name="customer">The customer.</param>
        public SubscriptionOrderItem(SubscriptionOffer subscriptionOffer, Customer customer)
        {
            this.subscriptionOffer = subscriptionOffer;
            this.customer = customer;
        }
		
        /// <summary>
        /// Gets the product underlaying the order item.
        /// </summary>
        /// <value>The product assotiated with the order item.</value>
        public Product Product
        {
            get { return subscriptionOffer.Product; }
        }

        #region IOrderItem Members

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public int ID
        {
            // Returns 0 until the item has been saved and given an ID; setting it before Save has
            // no effect.
            get
            {
                int id = 0;
                if (orderItem != null && orderItem.PaymentOrderItemID != null)
                {
                    id = orderItem.PaymentOrderItemID.Value;
                }
                return id;
            }
            set
            {
                if (orderItem != null)
                {
                    orderItem.PaymentOrderItemID = value;
                }
            }
        }

        /// <summary>
        /// Gets the title of the entity.
        /// </summary>
        /// <value>The title of the entity.</value>
        public string EntityTitle
        {
            get { return Title; }
        }
		
        /// <summary>
        /// Gets the ID of the product.
        /// </summary>
        /// <value>The ID of the product.</value>
        public int? ProductID
        {
            get { return Product.ProductID; }
        }
		
        /// <summary>
        /// Gets the reference to the product.
        /// </summary>
        /// <value>The reference to the product.</value>
        public string Reference
        {
            get { return Product.Reference; }
        }
		
        /// <summary>
        /// Gets the title of the product.
        /// </summary>
        /// <value>The title of the product.</value>
        public string Title
        {
            get { return Product.Title; }
        }
		
        /// <summary>
        /// Gets the description of the product.
        /// </summary>
        /// <value>The description of the product.</value>
        public string Description
        {
            get { return Product.Description; }
        }
		
        /// <summary>
        /// Gets the price of the product.
        /// </summary>
        /// <value>The price of the product.</value>
        public decimal Price
        {
            get { return Product.Price; }
        }
		
        /// <summary>
        /// Gets or sets the quantity of the product.
        /// </summary>
        /// <value>The quantity of the product.</value>
        public int Quantity
        {
            get
            {
                return quantity;
            }
            set
            {
                quantity = value;
            }
        }
		
        /// <summary>
        /// Gets the subtotal for the order item.
        /// </summary>
        /// <value>The subtotal for the order item.</value>
        public decimal SubTotal
        {
            get { return Price * Quantity; }
        }
		
        /// <summary>
        /// Gets or sets the discount amount.
        /// </summary>
        /// <value>The discount amount.</value>
        public decimal DiscountAmount
        {
            get;
            set;
        }
		
        /// <summary>
        /// Gets a value indicating whether [include VAT].
        /// </summary>
        /// <value><c>true</c> if [include VAT]; otherwise, <c>false</c>.</value>
        public bool IncludeVAT
        {
            get 
            { 
                bool includeVAT = false;
                // A product with no VAT setting is treated as excluding VAT.
                if (Product.IncludeVAT != null)
                {
                    includeVAT = Product.IncludeVAT.Value;
                }
                return includeVAT;
            }
        }
		
        /// <summary>
        /// Gets a value indicating whether this order item is digital.
        /// </summary>
        /// <value><c>true</c> if this instance is digital; otherwise, <c>false</c>.</value>
        public bool IsDigital
        {
            // Subscriptions have nothing to ship, so the item is always digital.
            get { return true; }
        }
		
        /// <summary>
        /// Gets a value indicating whether this order item is complex.
        /// </summary>
        /// <value><c>true</c> if this instance is complex; otherwise, <c>false</c>.</value>
        public bool IsComplex
        {
            get
            {
                return false;
            }
        }
		
        /// <summary>
        /// Gets a list of sub order items.
        /// </summary>
        /// <value>A list of sub order items.</value>
        public IList<IOrderItem> SubItems
        {
            get { return emptyList; }
        }
		
        /// <summary>
        /// Saves the specified order.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns>Command result.</returns>
        public CommandResultInfo Save(IOrder order)
        {
            CommandResultInfo result = new CommandResultInfo(CommandResults.Success);
            if (orderItem == null)
            {
                result = SaveNewOrderItem(order);
                if (!result.IsSuccess)
                {
                    orderItem = null;
                }
            }
            if (result.IsSuccess && !customerSubscriptionSaved)
            {
                result = SaveCustomerSubscription(order);
                customerSubscriptionSaved = result.IsSuccess;
            }
            return result;
        }

        #endregion

        private CommandResultInfo SaveNewOrderItem(IOrder order)
        {
            // Assigned before saving; Save clears it again if the save fails so a retry saves anew.
            orderItem = new PaymentOrderItem();
            orderItem.Product = subscriptionOffer.Product;
            orderItem.Reference = Reference;
            orderItem.Title = Title;
            orderItem.Description = Description;
            orderItem.Price = Price;
            orderItem.Quantity = Quantity;
            orderItem.IsDigital = IsDigital;
            orderItem.IncludeVAT = IncludeVAT;
            // Null if the order is not a PaymentOrder, since the cast uses as.
            orderItem.PaymentOrder = order as PaymentOrder;
            orderItem.IsComplex = IsComplex;
            // The bought count is incremented and saved before the order item itself is saved, so
            // it rises even if that save fails.
            UpdateProductBoughtCount();
            return orderItem.Save();
        }

        private CommandResultInfo SaveCustomerSubscription(IOrder order)
        {
            // Starts inactive and tied to the order by its ID, so the order must already have an
            // ID when Save is called.
            CustomerSubscription subscription = new CustomerSubscription
            {
                Customer = customer,
                Subscription = subscriptionOffer.Subscription,
                IsActive = false,
                Length = subscriptionOffer.Length,
                PaymentOrderID = order.ID
            };
            return subscription.Save();
        }

        private void UpdateProductBoughtCount()
        {
            Product.BoughtCount += 1;
            Product.Save();
        }
    }
}
