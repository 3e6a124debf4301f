/*
 * Keeps one shopper's basket in the web session, holding order lines, discount codes, gift
 * vouchers, delivery choice and a payment order that is filled in and saved at checkout. Each
 * change to the lines clears the chosen delivery and works the discount out again, so totals read
 * later match the current contents. Totals, VAT and the grand total are computed on each read from
 * the lines and the stored discount and voucher amounts. SaveAll copies those figures into the
 * order, saves it first, then saves the discounts, vouchers and lines that refer to it, and then
 * the also-bought pairs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using norteNia.BLL.Security;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Currency;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Payment;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Delivery;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Discount;
using Core.DBO.Service.GiftVouchers;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Objects.Shopping.ProductKits;
using Wintellect.PowerCollections;
using DiscountCode = Core.DBO.Entity.Discount.DiscountCode;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// Session-held basket that also serves as the IStorage used by the checkout code.
    /// </summary>
    public class BasketStorage : IStorage
    {
        /// <summary>
        /// Starts at zero rather than null, so GrandTotal adds nothing for delivery until a charge
        /// is chosen.
        /// </summary>
        private decimal? deliveryChargePrice = 0;
        private readonly List<DiscountCode> discounts = new List<DiscountCode>();
        /// <summary>
        /// Cached result of CalculateDiscountAmount; it is only correct after that method has run
        /// following the last change to lines or codes.
        /// </summary>
        private decimal discountAmount;
        /// <summary>
        /// Codes already written as OrderDiscount rows for this order, so that repeated SaveAll
        /// calls do not write them twice.
        /// </summary>
        private readonly Set<DiscountCode> savedDiscounts = new Set<DiscountCode>();

        /// <summary>
        /// Keyed by voucher code, which makes a second use of the same code in one basket
        /// detectable.
        /// </summary>
        private readonly Dictionary<string, VoucherUsing> vouchers = new Dictionary<string, VoucherUsing>();
        private decimal giftVouchersAmount;
        private readonly List<IOrderItem> orderItems = new List<IOrderItem>();
        private PaymentTypes paymentMethod;

        /// <summary>
        /// Created once per basket and reused for every save, so repeated saves work on the same
        /// order object.
        /// </summary>
        private readonly PaymentOrder order;
        private PaymentOrderStatuses orderStatus;
        private Customer customer;

        /// <summary>
        ///   Returns the basket stored in the current session, or null when there is no session.
        /// </summary>
        public static BasketStorage Instance
        { 
            get
            {
                if (HttpContext.Current.Session != null)
                {
                    // A missing entry or one of another type both give null here, and either case
                    // is replaced by a fresh basket stored under the same key.
                    var basket = HttpContext.Current.Session[Config<Constants.SessionKeys>.Current.Basket] as BasketStorage;
                    if (basket == null)
                    {
                        basket = new BasketStorage();
                        HttpContext.Current.Session[Config<Constants.SessionKeys>.Current.Basket] = basket;
                    }
                    return basket;
                }
                return null;
            }
        }

        protected BasketStorage()
        {
            // The currency set here is taken again by SetCurrency when the order is filled in,
            // where a system currency is used if the user has none.
            order = new PaymentOrder();
            order.Currency = IoC.Resolve<ICurrencyProvider>().GetCurrentUserCurrency();
            // Set through the properties, not the fields, so the order's payment type and status
            // are filled from the start.
            PaymentMethod = PaymentTypes.Unknown;
            OrderStatus = PaymentOrderStatuses.NotConfirmed;
        }

        public List<IOrderItem> OrderItems
        {
            get { return orderItems; }
        }


        public int TotalItemsQuantity
        {
            // Adds up quantities over all lines, e.g. lines of 2 and 3 give 5; an empty basket
            // gives 0.
            get
            {
                int result = 0;
                foreach (var orderItem in OrderItems)
                {
                    result += orderItem.Quantity;
                }
                return result;
            }
        }

        public decimal VAT
        {
            // Charges VAT only on lines whose product is found and is not marked as already
            // including VAT; a line priced 10 with quantity 2 adds 20 times the configured rate.
            get
            {
                var result = 0M;
                foreach (var orderItem in OrderItems)
                {
                    var product = Factory<Product>.Current.GetByID(orderItem.ProductID);
                    // A missing product and a product with VAT included are both skipped, so
                    // neither adds VAT.
                    if (product == null || (product.IncludeVAT != null && product.IncludeVAT.Value))
                    {
                        continue;
                    }
                    result += orderItem.Price*orderItem.Quantity*Config<Constants.Constants>.Current.VAT;
                }
                return result;
            }
        }

        public bool VatIncludedInTotal
        {
            // True only when every line's product is found and marked as including VAT; an empty
            // basket also gives true.
            get
            {
                bool result = true;
                foreach (var orderItem in OrderItems)
                {
                    var product = Factory<Product>.Current.GetByID(orderItem.ProductID);
                    var isIncluded = product != null && product.IncludeVAT != null && product.IncludeVAT.Value;
                    if (!isIncluded)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
        }

        protected static bool IsCustomerDiscountEnabled
        {
            // Site-wide switch read on each access; ShouldApplyCustomerDiscount needs it on before
            // a code is applied to the whole basket.
            get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.CustomerDiscountEnabled); }
        }

        public List<DiscountCode> Discounts
        {
            get { return discounts; }
        }

        public decimal DiscountAmount
        {
            get { return discountAmount; }
        }

        public Dictionary<string, VoucherUsing> Vouchers
        {
            get { return vouchers; }
        }

        public decimal GiftVouchersAmount
        {
            get { return giftVouchersAmount; }
        }

        public decimal? DeliveryChargePrice
        {
            get { return deliveryChargePrice; }
            set { deliveryChargePrice = value; }
        }

        public int? DeliveryChargeID { get; set; }

        public bool IsEmpty
        {
            get { return OrderItems.Count == 0; }
        }

        public bool IsDiscount
        {
            get { return Discounts.Count > 0; }
        }

        public bool IsDownloadable
        {
            // True when no line is physical, which includes an empty basket, so an empty basket
            // also counts as downloadable.
            get
            {
                bool result = true;
                if (OrderItems.Count > 0)
                {
                    foreach (IOrderItem orderItem in OrderItems)
                    {
                        if (!orderItem.IsDigital)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        public PaymentTypes PaymentMethod
        {
            get { return paymentMethod; }
            // The enum's integer value is used as the index into the payment type collection, so
            // the two must line up.
            set
            {
                paymentMethod = value;
                order.PaymentType = PaymentTypeCollection.Instance[(int)value];
            }
        }

        public PaymentOrderStatuses OrderStatus
        {
            get { return orderStatus; }
            // As with PaymentMethod, the enum value picks the matching status object for the
            // order.
            set
            {
                orderStatus = value;
                order.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)value];
            }
        }

        public PaymentOrder Order
        {
            get { return order; }
        }

        /// <summary>
        /// Explicit interface member that hands the same payment order to callers using IStorage.
        /// </summary>
        IOrder IStorage.Order
        {
            get { return Order; }
        }

        public decimal Total
        {
            // Sum of each line's SubTotal; how a line works out SubTotal is up to the line type.
            get
            {
                var result = 0M;
                foreach (IOrderItem orderItem in OrderItems)
                {
                    result += orderItem.SubTotal;
                }
                return result;
            }
        }

        public decimal GrandTotal
        {
            // An empty-valued basket gives 0 whatever delivery, discounts or vouchers are set.
            // Otherwise, e.g. Total 100, VAT 20, delivery 5, discount 10 and vouchers 130 give
            // -15, which is raised to 0.
            get
            {
                decimal result = 0;
                if (Total != 0)
                {
                    result = Total + VAT;
                    if (DeliveryChargePrice != null)
                        result += DeliveryChargePrice.Value;
                    if (IsDiscount)
                        result -= DiscountAmount;
                    result -= GiftVouchersAmount;
                    if (result < 0)
                        result = 0;
                }
                return result;
            }
        }

        protected Customer Customer
        {
            // Loaded once, the first time it is read while a user is signed in, then kept for the
            // life of this basket.
            get
            {
                if (customer == null
                    && SecurityController.CurrentUser != null)
                    customer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
                return customer;
            }
        }

        /// <summary>
        /// Compares nullable IDs, so a null ID matches a line with a null ID; if several lines
        /// share an ID, the last one is returned.
        /// </summary>
        public IOrderItem GetOrderItem(int? productID)
        {
            IOrderItem result = null;
            foreach (IOrderItem orderItem in OrderItems)
            {
                if (orderItem.ProductID == productID)
                {
                    result = orderItem;
                }
            }
            return result;
        }

        /// <summary>
        /// A new line changes Total, so the delivery choice is cleared and the discount is worked
        /// out again.
        /// </summary>
        private void AddOrderItem(IOrderItem item)
        {
            OrderItems.Add(item);
            DeliveryChargeID = null;
            DeliveryChargePrice = 0;
            CalculateDiscountAmount();
        }

        public void AddProduct(Product product, int quantity)
        {
            var orderitem = GetOrderItem(product.ProductID);
            if (orderitem == null)
            {
                orderitem = new ProductOrderItem(product, quantity);
                AddOrderItem(orderitem);
            }
            else
            {
                // An existing line only has its quantity raised. Delivery is cleared and the
                // discount is worked out again.
                orderitem.Quantity += quantity;
                DeliveryChargeID = null;
                DeliveryChargePrice = 0;
                CalculateDiscountAmount();
            }
        }

        /// <summary>
        /// A kit is matched by its kit product's ID, so adding the same kit again only raises the
        /// quantity of the existing line.
        /// </summary>
        public void AddKit(KitAssembly assembly, int quantity)
        {
            var orderitem = GetOrderItem(assembly.Kit.ProductID);
            if (orderitem == null)
            {
                orderitem = new KitOrderItem(assembly, quantity);
                AddOrderItem(orderitem);
            }
            else
            {
                orderitem.Quantity += quantity;
                DeliveryChargeID = null;
                DeliveryChargePrice = 0;
                CalculateDiscountAmount();
            }
        }

        /// <summary>
        /// If a line for the voucher's product is already present, the call does nothing; its
        /// quantity is not raised.
        /// </summary>
        public void AddGiftVoucher(GiftVoucher voucher)
        {
            var orderitem = GetOrderItem(voucher.Product.ProductID);
            if (orderitem == null)
            {
                orderitem = new GiftVoucherOrderItem(voucher);
                AddOrderItem(orderitem);
            }
        }

        /// <summary>
        /// As with gift vouchers, a second offer for a product already in the basket is ignored.
        /// </summary>
        public void AddSubscriptionOffer(SubscriptionOffer subscriptionOffer, Customer currentCustomer)
        {
            var orderitem = GetOrderItem(subscriptionOffer.Product.ProductID);
            if (orderitem == null)
            {
                orderitem = new SubscriptionOrderItem(subscriptionOffer, currentCustomer);
                AddOrderItem(orderitem);
            }
        }

        public void RemoveOrderItem(PaymentOrderItem item)
        {
            // Delivery and discount are reset even when the item was not in the list and nothing
            // was removed.
            OrderItems.Remove(item);
            DeliveryChargeID = null;
            DeliveryChargePrice = 0;
            CalculateDiscountAmount();
        }

        /// <summary>
        /// An index outside the list leaves the basket unchanged and returns null.
        /// </summary>
        public IOrderItem RemoveOrderItemAt(int index)
        {
            IOrderItem result = null;
            if (index >= 0
                && index < OrderItems.Count)
            {
                result = OrderItems[index];
                OrderItems.RemoveAt(index);
                DeliveryChargeID = null;
                DeliveryChargePrice = 0;
                CalculateDiscountAmount();
            }
            return result;
        }

        public void RemoveAllOrderItems()
        {
            OrderItems.Clear();
            DeliveryChargeID = null;
            DeliveryChargePrice = 0;
            CalculateDiscountAmount();
        }

        /// <summary>
        /// No range check here, so a bad index throws from the list indexer.
        /// </summary>
        public Product GetProductAt(int index)
        {
            return GetProduct(OrderItems[index]);
        }

        public Product GetProduct(IOrderItem item)
        {
            Product result = null;
            if (item != null)
            {
                result = Factory<Product>.Current.GetByID(item.ProductID);
            }
            return result;
        }

        public int GetQuantity(Product product)
        {
            return GetQuantity(product.ProductID);
        }

        /// <summary>
        /// Sums quantity over every line with this ID, so it still counts correctly if the same
        /// product sits on more than one line.
        /// </summary>
        public int GetQuantity(int? productID)
        {
            var result = 0;
            foreach (IOrderItem orderItem in OrderItems)
            {
                if (orderItem.ProductID == productID)
                {
                    result += orderItem.Quantity;
                }
            }
            return result;
        }

        /// <summary>
        /// Puts a new empty basket in the session; a reference to the old basket held elsewhere
        /// keeps its contents but is no longer the session's basket.
        /// </summary>
        public static void Clear()
        {
            HttpContext.Current.Session[Config<Constants.SessionKeys>.Current.Basket] = new BasketStorage();
        }

        // Discount methods

        public void AddDiscount(DiscountCode discount)
        {
            // Uses DiscountCode equality, so adding an equal code again changes nothing.
            if (!Discounts.Contains(discount))
            {
                Discounts.Add(discount);
                CalculateDiscountAmount();
            }
        }

        public DiscountCode RemoveDiscountAt(int index)
        {
            DiscountCode result = null;
            if (index >= 0
                && index < Discounts.Count)
            {
                result = Discounts[index];
                Discounts.RemoveAt(index);
                CalculateDiscountAmount();
                // Dropping the code from the saved set means that, if it is added back, the next
                // SaveAll writes it again.
                savedDiscounts.Remove(result);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the discount from scratch. Line discounts are zeroed first because
        /// CalculateOrdersDiscount builds on each line's current amount.
        /// </summary>
        public void CalculateDiscountAmount()
        {
            discountAmount = 0;
            SetOrderItemDiscountsToZero();

            if (!IsDiscount)
                return;

            foreach (DiscountCode discount in Discounts)
            {
                // No signed-in customer means no code applies, and the discount stays 0.
                if (Customer != null &&
                    DiscountCodeService.Instance.IsDiscountValidBySingleProperty(discount, Customer))
                {
                    // A customer-level code is worked out on the whole Total; any other code goes
                    // through the per-line product and category rules.
                    if (ShouldApplyCustomerDiscount(discount))
                        discountAmount += discount.GetDiscountAmount(Total);
                    else
                        discountAmount += CalculateOrdersDiscount(discount);
                }
            }
            // The sum of all codes may not exceed Total, e.g. codes worth 30 and 25 on a Total of
            // 50 give 50.
            if (discountAmount > Total)
                discountAmount = Total;
        }

        private void SetOrderItemDiscountsToZero()
        {
            foreach (var orderItem in OrderItems)
                orderItem.DiscountAmount = 0;
        }

        private bool ShouldApplyCustomerDiscount(DiscountCode discount)
        {
            // All four checks must pass: the site option, a signed-in customer, a loaded customer
            // record and a code meant for that customer.
            if (IsCustomerDiscountEnabled && CustomerService.Instance.IsCustomerLoggedIn(false) && Customer != null &&
                DiscountCodeService.Instance.IsDiscountForCustomer(discount, Customer))
                return true;
            return false;
        }


        /// <summary>
        /// Each item's discount is set to the running amount for that item. The sum of the
        /// increases is returned as this code's share.
        /// </summary>
        private decimal CalculateOrdersDiscount(DiscountCode discount)
        {
            // Distinct product IDs in the basket, passed to the service to find which of them fall
            // in a category this code covers.
            List<int> paymentOrderItemsWithIDs = GetProductIDsFromPaymentOrderItems(OrderItems);
            List<Product> productsWithCategoryDiscount =
                DiscountCodeService.Instance.GetProductsWithCategoryDiscount(discount.Code, paymentOrderItemsWithIDs);
            List<int> productIDsFromCategory = GetProductIDsFromProducts(productsWithCategoryDiscount);

            // This local hides the field of the same name; it only holds this code's share, which
            // the caller adds to the field.
            decimal discountAmount = 0;

            foreach (IOrderItem orderItem in OrderItems)
            {
                if (orderItem.ProductID != null)
                {
                    var discountIsForProduct =
                        DiscountCodeService.Instance.IsDiscountForProduct(discount, orderItem.ProductID.Value);
                    var discountIsForCategory = productIDsFromCategory.Contains(orderItem.ProductID.Value);
                    // Keeping the old amount lets only the increase from this code be counted,
                    // since the line amount already holds earlier codes' shares.
                    var previousAmount = orderItem.DiscountAmount;
                    orderItem.DiscountAmount =
                        GetDiscountAmountForOrderItem(discount, orderItem, discountIsForProduct, discountIsForCategory);
                    discountAmount += orderItem.DiscountAmount - previousAmount;
                }
            }
            return discountAmount;
        }

        /// <summary>
        /// Lines with a null product ID are skipped and repeated IDs kept once.
        /// </summary>
        private List<int> GetProductIDsFromPaymentOrderItems(IEnumerable<IOrderItem> paymentOrderItems)
        {
            var result = new List<int>();
            foreach (IOrderItem paymentOrderItem in paymentOrderItems)
            {
                if (paymentOrderItem.ProductID != null)
                {
                    if (!result.Contains(paymentOrderItem.ProductID.Value))
                    {
                        result.Add(paymentOrderItem.ProductID.Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same de-duplication as above, over the products returned for the category discount.
        /// </summary>
        private List<int> GetProductIDsFromProducts(IEnumerable<Product> products)
        {
            var result = new List<int>();
            foreach (Product product in products)
            {
                if (product.ProductID != null)
                {
                    if (!result.Contains(product.ProductID.Value))
                    {
                        result.Add(product.ProductID.Value);
                    }
                }
            }
            return result;
        }

        private decimal GetDiscountAmountForOrderItem(DiscountCode discount, IOrderItem orderItem, bool discountIsForProduct,
                                                      bool discountIsForCategory)
        {
            // A line can never be discounted below zero: its total discount is capped at price
            // times quantity.
            decimal maxAmount = orderItem.Price*orderItem.Quantity;
            // Starts from the line's current amount, so discounts from earlier codes carry over
            // and add up.
            decimal discountAmount = orderItem.DiscountAmount;
            if (discountIsForProduct)
            {
                discountAmount += discount.GetDiscountAmount(orderItem.Price, orderItem.Quantity);
            }
            // Product and category matches are not exclusive, so a line matching both gets the
            // code twice. E.g. price 10, quantity 3, prior 5 and 8 per match gives 21; at 20 per
            // match it would be 45, capped at 30.
            if (discountIsForCategory)
            {
                discountAmount += discount.GetDiscountAmount(orderItem.Price, orderItem.Quantity);
            }
            if (discountAmount > maxAmount)
                discountAmount = maxAmount;

            return discountAmount;
        }


        // GiftVoucher methods

        public CommandResultInfo ApplyGiftVoucher(string code, decimal maximumAmount)
        {
            // A code already used in this basket is rejected before any lookup.
            if (vouchers.ContainsKey(code))
                return new CommandResultInfo(CommandResults.Error, Config<Constants.UI.Messages>.Current.GiftVoucherDuplicateCode);

            GiftVoucherInstance voucher = GiftVoucherInstanceService.Instance.GetByCode(code);
            if (voucher == null)
                return new CommandResultInfo(CommandResults.Error, Config<Constants.UI.Messages>.Current.GiftVoucherCouldNotBeFound);

            // The caller's maximum goes into the voucher usage, and the usage's Amount feeds the
            // basket's voucher total.
            vouchers[code] = new VoucherUsing(voucher, maximumAmount);
            CalculateGiftVoucherAmount();
            return new CommandResultInfo(CommandResults.Success, Config<Constants.UI.Messages>.Current.GiftVoucherAppliedSuccess);
        }

        public CommandResultInfo CancelGiftVoucher(string code)
        {
            if (!vouchers.ContainsKey(code))
                return new CommandResultInfo(CommandResults.Error, Config<Constants.UI.Messages>.Current.GiftVoucherCouldNotBeFound);

            vouchers.Remove(code);
            CalculateGiftVoucherAmount();
            return new CommandResultInfo(CommandResults.Success, Config<Constants.UI.Messages>.Current.GiftVoucherCanceledSuccess);
        }

        /// <summary>
        /// Adds up the Amount of every applied voucher; a basket with none gives 0. No cap is
        /// applied here, but GrandTotal never drops below 0.
        /// </summary>
        public void CalculateGiftVoucherAmount()
        {
            giftVouchersAmount = 0;

            foreach (KeyValuePair<string, VoucherUsing> voucher in vouchers)
            {
                giftVouchersAmount += voucher.Value.Amount;
            }
        }

        /// <summary>
        /// Copies the current figures into the order; SaveAll calls it first so the saved order
        /// matches the basket at that moment.
        /// </summary>
        public void FillOrderDetails()
        {
            if (Customer != null)
            {
                // Assumes a loaded customer has an account, whose email is copied to the order.
                order.Email = Customer.Account.Email;
                order.CustomerProfile = Customer.CustomerProfile;
            }
            order.Total = Total;
            order.GrandTotal = GrandTotal;
            order.PostedDate = DateTimeUtility.Now;
            order.Discount = DiscountAmount;
            order.GiftVouchersAmount = GiftVouchersAmount;
            order.VAT = VAT;
            if (DeliveryChargeID != null)
            {
                // The order's delivery price comes from the stored delivery charge record, not
                // from the basket's DeliveryChargePrice value.
                order.DeliveryCharge = Factory<DeliveryCharge>.Current.GetByID(DeliveryChargeID);
                order.DeliveryChargesPrice = order.DeliveryCharge.Price;
            }

            SetCurrency();
        }

        /// <summary>
        /// Takes the user's currency again at fill time and falls back to the system currency when
        /// that gives null.
        /// </summary>
        private void SetCurrency()
        {
            var currencyProvider = IoC.Resolve<ICurrencyProvider>();
            order.Currency = currencyProvider.GetCurrentUserCurrency();
            if (order.Currency == null)
            {
                order.Currency = currencyProvider.GetSystemCurrency();
            }
        }

        public CommandResultInfo SaveAll()
        {
            FillOrderDetails();

            // The order is saved before discounts, vouchers and lines, since each of those is
            // saved with a link to it.
            Order.Save();
            if (IsDiscount)
            {
                foreach (DiscountCode discount in Discounts)
                {
                    // Only codes not yet written for this order are saved, so calling SaveAll
                    // again adds no duplicate rows.
                    if (!savedDiscounts.Contains(discount))
                    {
                        var orderDiscount = new OrderDiscount {DiscountCode = discount, PaymentOrder = Order};
                        orderDiscount.Save();
                        savedDiscounts.Add(discount);
                    }
                }
            }

            foreach (KeyValuePair<string, VoucherUsing> voucher in Vouchers)
            {
                // Unlike discounts, vouchers have no saved set here, so each one is saved on every
                // call.
                voucher.Value.Save();
            }

            foreach (IOrderItem orderItem in OrderItems)
            {
                // Each line saves itself against the order; how kits, vouchers and subscriptions
                // are stored is up to each line type.
                orderItem.Save(Order);
            }

            SaveAlsoBoughtProducts();
            return new CommandResultInfo(CommandResults.Success, "Order has beed saved successfully.");
        }

        /// <summary>
        /// Records each ordered pair of lines in both directions; e.g. lines A, B and C give A-B,
        /// A-C, B-A, B-C, C-A and C-B, six rows. The two inner loops together cover every other
        /// line and skip the line itself.
        /// </summary>
        private void SaveAlsoBoughtProducts()
        {
            for (int i = 0; i < OrderItems.Count; i++)
            {
                AlsoBoughtProduct alsoBought;
                for (int j = 0; j < i; j++)
                {
                    alsoBought = new AlsoBoughtProduct();
                    alsoBought.FirstProductID = OrderItems[i].ProductID;
                    alsoBought.SecondProduct.ProductID = OrderItems[j].ProductID;
                    alsoBought.Save();
                }
                for (int j = i + 1; j < OrderItems.Count; j++)
                {
                    alsoBought = new AlsoBoughtProduct();
                    alsoBought.FirstProductID = OrderItems[i].ProductID;
                    alsoBought.SecondProduct.ProductID = OrderItems[j].ProductID;
                    alsoBought.Save();
                }
            }
        }
    }
}
