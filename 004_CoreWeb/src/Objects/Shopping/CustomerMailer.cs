/*
 * Builds and sends the shop's emails to customers and to the admin: order notices, gift voucher
 * codes, subscription activations, registration and profile notices, out-of-stock alerts, contact
 * form replies, password mails and product links to friends. Every sending method follows the same
 * steps: build a MailTemplate from configured template text, set sender and recipient, call
 * AppendDefaultParams, fill named parameters, then return the result of Send. Order mails nest
 * templates: each item row and summary row is rendered from its own template, and that Body text
 * is pasted into the outer mail as the Orders parameter. Configuration is read through
 * Config<T>.Current on every access. The dispatched, canceled and created order mails consult the
 * notification service, so each goes out once per order.
 */
using System;
using System.Text;

using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Orders;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products.Config;
using Core.DBO.Entity.Regions;
using Core.DBO.Static;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Regions;
using Core.DBO.Entity.Subscriptions;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;

using norteNia.BLL.Web;
using norteNia.Core.Currency;
using norteNia.Core.Format;
using norteNia.Core.Config.Constants;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;
using norteNia.BLL.Payment;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// All members are static, so the class keeps no per-call state; the only shared state is the
    /// two static helpers below, which are created once when the type is first used.
    /// </summary>
    public class CustomerMailer
    {
        #region Const

        /// <summary>
        /// Word-length limit passed to TextUtility.FormatText for names, logins, passwords, product
        /// text and contact messages; GetCustomerAddress passes int.MaxValue in the same position
        /// instead.
        /// </summary>
        private const int maxWordLength = 30;
        
        #endregion

        #region Static Members

        /// <summary>
        /// Shared by FormatMoney for order amounts and by SendGiftVoucherCode for the voucher
        /// value.
        /// </summary>
        private static readonly CurrencyHelper currencyHelper = new CurrencyHelper();
        /// <summary>
        /// Resolved from the IoC container once, when the type is initialised, and used only to
        /// format the expiry date in subscription mails.
        /// </summary>
        private static readonly IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();

        #endregion
        
        /// <summary>
        /// Localised strings used as subjects, labels and message text; each access goes through
        /// Config&lt;EmailTemplatesUI&gt;.Current rather than a cached copy.
        /// </summary>
        protected static EmailTemplatesUI TemplatesUI
        {
            get { return Config<EmailTemplatesUI>.Current; }
        }

        /// <summary>
        /// Template bodies (header, footer and one template per kind of mail or row) that every
        /// MailTemplate here is built from.
        /// </summary>
        protected static EmailTemplates Templates
        {
            get { return Config<EmailTemplates>.Current; }
        }

        /// <summary>
        /// Fully qualified because the property has the same name as its type; supplies labels such
        /// as Total, Shipping, Discount, By and NotSpecified.
        /// </summary>
        protected static Core.Web.Constants.UI.UI UI
        {
            get { return Config<Core.Web.Constants.UI.UI>.Current; }
        }
        
        #region Orders

        #region Send Order Notifications

        /// <summary>
        /// Sends notification to user that order is dispatched
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool OrderDispatched(PaymentOrder order)
        {
            // Sends only when no OrderDispatched record exists for this order, and writes the
            // record only after Send succeeds, so a failed send can be retried by calling again
            // while a successful one is never repeated.
            bool emailSent = false;
            
            if (!OrderNotificationService.Instance.IsNotificationSent(order.PaymentOrderID, OrderNotificationTypes.OrderDispatched))
            {
                //notify user
                emailSent = OrderNotification(order, TemplatesUI.OrderDispatchedNotification);

                //save
                if (emailSent)
                {
                    // OrderNotification also returns true without sending when the order has no
                    // Customer, so such an order is still recorded as notified here.
                    OrderNotificationService.Instance.CreateNotification(order.PaymentOrderID, OrderNotificationTypes.OrderDispatched);
                }
            }

            // False both when the mail went out on an earlier call and when this send failed; the
            // return value does not tell the two apart.
            return emailSent;
        }

        /// <summary>
        /// Resends order download links
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool ResendLinks(PaymentOrder order)
        {
            // Bypasses the once-only check and writes a LinksResent record before sending,
            // whatever Send returns. It reuses the dispatched subject, and because rendering a
            // dispatched order creates new download tokens, every call issues fresh links.
            OrderNotificationService.Instance.CreateNotification(order.PaymentOrderID, OrderNotificationTypes.LinksResent);
            return OrderNotification(order, TemplatesUI.OrderDispatchedNotification);
        }

        /// <summary>
        /// Sends a cancel notification to a customer
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool OrderCanceled(PaymentOrder order)
        {
            // Same once-only pattern as OrderDispatched, keyed on the OrderCanceled notification
            // type.
            bool emailSent = false;
            
            if (!OrderNotificationService.Instance.IsNotificationSent(order.PaymentOrderID, OrderNotificationTypes.OrderCanceled))
            {
                //notify user
                emailSent = OrderNotification(order, TemplatesUI.OrderCanceledNotification);

                //save
                if (emailSent)
                {
                    OrderNotificationService.Instance.CreateNotification(order.PaymentOrderID, OrderNotificationTypes.OrderCanceled);
                }
            }

            return emailSent;
        }
        
        /// <summary>
        /// Sends a order created notification to a customer
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool OrderCreated(IOrder order)
        {
            bool result = false;
            // IOrder exposes OrderID as a string, while the notification service is keyed by int.
            int orderID;

            // A non-numeric OrderID fails TryParse, so nothing is sent and false is returned; the
            // parsed value is what the record is written under.
            if (int.TryParse(order.OrderID, out orderID) && !OrderNotificationService.Instance.IsNotificationSent(orderID, OrderNotificationTypes.OrderCreated))
            {
                //notify user + admin
                bool customerSent = OrderNotification(order, TemplatesUI.OrderCreatedNotification);
                // The admin mail is sent in its own statement, so it is attempted even when the
                // customer mail failed.
                bool adminSent = OrderCreatedAdminNotification(order, TemplatesUI.OrderCreatedNotification);
                // True only when both mails succeeded.
                result = customerSent && adminSent;

                //save
                if (customerSent)
                {
                    // Only the customer mail's success is recorded. Example: customer true and
                    // admin false gives a record and a false result, and a later call returns
                    // false without sending either mail again.
                    OrderNotificationService.Instance.CreateNotification(
                        orderID,
                        OrderNotificationTypes.OrderCreated);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Send notification to user
        /// </summary>
        /// <param name="order"></param>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static bool OrderNotification(IOrder order, string subject)
        {
            // Starts true, so an order with no Customer counts as success although nothing is
            // sent.
            bool emailSent = true;

            if (order.Customer != null)
            {
                // Every customer order mail uses OrderDispatchedTemplate; only the subject passed
                // in tells created, dispatched and canceled mails apart. The recipient address is
                // the order's Email, not the customer account's.
                MailTemplate email = new MailTemplate(Templates.OrderDispatchedTemplate)
                {
                    From = BaseApplication.Config.Mail.AdminName,
                    FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                    To = order.Customer.FirstName + " " + order.Customer.LastName,
                    ToEmail = order.Email,
                    Subject = subject
                };

                // Default parameters are filled before the order-specific ones.
                email.AppendDefaultParams();

                // Produces "Title FirstName LastName"; string.Format renders a null Title as empty
                // text, which leaves a leading space.
                email.AppendParam("ClientName", string.Format("{0} {1} {2}",
                    order.Customer.Title, order.Customer.FirstName, order.Customer.LastName));
                email.AppendParam("ClientAddress", GetCustomerAddress(order.Customer), false);
                // true selects the order's own currency for every amount in the details block.
                string orderDetails = GetOrderDetails(order, true);
                email.AppendParam("Orders", orderDetails, false);

                emailSent = email.Send();
            }

            return emailSent;
        }

        /// <summary>
        /// Send admin notification of order created
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool OrderCreatedAdminNotification(IOrder order, string subject)
        {
            // Starts true for the same reason as OrderNotification: with no Customer nothing is
            // sent and true is returned.
            bool emailSent = true;

            if (order.Customer != null)
            {
                // Same outer template as the customer mail, but both sender and recipient are the
                // admin name and address from configuration.
                MailTemplate email = new MailTemplate(Templates.OrderDispatchedTemplate)
                {
                    From = BaseApplication.Config.Mail.AdminName,
                    FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                    To = BaseApplication.Config.Mail.AdminName,
                    ToEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                    Subject = subject
                };

                email.AppendDefaultParams();

                email.AppendDefaultParams();

                // The admin copy leaves out the customer's title, unlike the customer copy.
                email.AppendParam("ClientName", order.Customer.FirstName + " " + order.Customer.LastName);
                email.AppendParam("ClientAddress", GetCustomerAddress(order.Customer), false);
                // false makes FormatMoney use SystemMoney, so the admin sees amounts in the shop
                // currency rather than the customer's.
                string orderDetails = GetOrderDetails(order, false);
                email.AppendParam("Orders", orderDetails, false);

                emailSent = email.Send();
            }

            return emailSent;
        }

        #endregion

        /// <summary>
        /// Renders OrderDetailsTemplate: it fills the column labels, joins one rendered row per
        /// item, adds the summary rows, and returns Body followed by the download-expiry sentence,
        /// which is empty when it does not apply.
        /// </summary>
        private static string GetOrderDetails(IOrder order, bool useCustomerCurrency)
        {
            MailTemplate email = new MailTemplate(Templates.OrderDetailsTemplate);
            email.AppendParam("ProductCode", TemplatesUI.ProductCode);
            email.AppendParam("ProductName", TemplatesUI.ProductName);
            email.AppendParam("Quantity", TemplatesUI.Quantity);
            email.AppendParam("Price", TemplatesUI.Price);

            StringBuilder orderItems = new StringBuilder();
            // Rows follow the order of order.Items; rendering an item can save new download
            // tokens, so this loop has side effects on dispatched digital orders.
            foreach (IOrderItem orderItem in order.Items)
            {
                string item = GetOrderItemHtmlCode(orderItem, order, useCustomerCurrency);
                orderItems.Append(item);
            }

            // Joined item rows and the summary are whole HTML fragments, passed with the third
            // argument false like every other pre-rendered fragment in this class.
            email.AppendParam("OrderItems", orderItems.ToString(), false);

            string summary = GetOrderSummaryHtmlCode(order, useCustomerCurrency);
            email.AppendParam("OrderSummary", summary, false);

            // The disclaimer is concatenated after Body rather than placed through a template
            // parameter, so it always appears below the details table.
            return email.Body + GetDownloadableTokensDisclaimer(order);
        }

        /// <summary>
        /// Renders one OrderItemTemplate row from the item's reference, description, quantity and
        /// line total.
        /// </summary>
        private static string GetOrderItemHtmlCode(IOrderItem orderItem, IOrder order, bool useCustomerCurrency)
        {
            MailTemplate email = new MailTemplate(Templates.OrderItemTemplate);

            email.AppendParam("ProductCode", TextUtility.FormatText(orderItem.Reference));
            email.AppendParam("Description", GetOrderItemDescription(order, orderItem), false);
            email.AppendParam("Quantity", orderItem.Quantity.ToString());
            // Line total is unit price times quantity, e.g. 4.50 × 3 = 13.50, formatted in the
            // currency that useCustomerCurrency selects.
            email.AppendParam("Price", FormatMoney(orderItem.Price * orderItem.Quantity, order, useCustomerCurrency), false);

            return email.Body;
        }

        private static string GetOrderItemDescription(IOrder order, IOrderItem orderItem)
        {
            // Download links are added only when the order is dispatched and the item is digital;
            // in every other case the formatted title alone is returned.
            bool isDownloadable = order.IsDispatched && orderItem.IsDigital;
            string format = TextUtility.FormatText(orderItem.Title);

            if (isDownloadable == false)
            {
                return format;
            }

            // No files for the item also falls back to the plain title.
            var productFiles = PaymentOrderService.Instance.GetProductFiles(orderItem);

            if (productFiles.Count == 0)
            {
                return format;
            }

            var sb = new StringBuilder(format);

            // One file uses SingleDownloadableFilePattern with {0} the URL and {1} the link text;
            // several files use MultipleDownloadableFilesPattern, which also receives the file
            // name as {2} so the links can be told apart.
            if (productFiles.Count == 1)
            {
                var token = new ProductFileDownloadToken()
                    {
                        ProductFileID = productFiles[0].ProductFileID
                    };

                // A new token record is saved for every file on every render, so resending links
                // or re-rendering the order creates further tokens.
                token.Save();

                // UrlEncode keeps any reserved characters in the token from breaking the download
                // address.
                string url = UrlBuilder.GetDownloadFileUrl(System.Web.HttpUtility.UrlEncode(token.Token));
                sb.AppendFormat(Config<Constants.Constants>.Current.SingleDownloadableFilePattern, url, UI.DownloadFileEmailText);
            }
            else
            {
                foreach (var tokenFile in productFiles)
                {
                    var token = new ProductFileDownloadToken()
                    {
                        ProductFileID = tokenFile.ProductFileID
                    };

                    token.Save();

                    string url = UrlBuilder.GetDownloadFileUrl(System.Web.HttpUtility.UrlEncode(token.Token));
                    // Each link is appended after the title in the order the service returned the
                    // files.
                    sb.AppendFormat(Config<Constants.Constants>.Current.MultipleDownloadableFilesPattern, url, UI.DownloadFileEmailText, TextUtility.FormatText(tokenFile.FileName));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Stacks summary rows in a fixed order: Total, Shipping, Discount, Gift vouchers, VAT,
        /// then the grand total row. Each row is a fresh OrderSummaryItemTemplate, because a filled
        /// template cannot be reused for a second row.
        /// </summary>
        private static string GetOrderSummaryHtmlCode(IOrder order, bool useCustomerCurrency)
        {
            StringBuilder sb = new StringBuilder();

            MailTemplate email = new MailTemplate(Templates.OrderSummaryItemTemplate);
            email.AppendParam("Title", UI.Total);
            email.AppendParam("Value", FormatMoney(order.Total, order, useCustomerCurrency), false);
            sb.Append(email.Body);

            // Shipping is shown only when there is a delivery and it is not a downloadable one.
            if (order.Delivery != null && !order.Delivery.IsDownloadable)
            {
                email = new MailTemplate(Templates.OrderSummaryItemTemplate);
                email.AppendParam("Title", UI.Shipping);
                // Produces "<By> <method> (<amount>)", with the label, the delivery method name
                // and the formatted delivery amount.
                string deliveryMethod = string.Format("{0} {1} ({2})",
                    UI.By,
                    order.Delivery.MethodName,
                    FormatMoney(order.DeliveryAmount, order, useCustomerCurrency));
                email.AppendParam("Value", deliveryMethod, false);

                sb.Append(email.Body);
            }

            // Only a positive discount gets a row; zero or negative amounts are left out.
            if (order.DiscountAmount > 0)
            {
                email = new MailTemplate(Templates.OrderSummaryItemTemplate);
                email.AppendParam("Title", UI.Discount);
                email.AppendParam("Value", FormatMoney(order.DiscountAmount, order, useCustomerCurrency), false);

                sb.Append(email.Body);
            }

            // Same rule as the discount: the row appears only for a positive voucher total.
            if (order.GiftVouchersAmount > 0)
            {
                email = new MailTemplate(Templates.OrderSummaryItemTemplate);
                email.AppendParam("Title", UI.GiftVouchersAmount);
                email.AppendParam("Value", FormatMoney(order.GiftVouchersAmount, order, useCustomerCurrency), false);

                sb.Append(email.Body);
            }

            // Unlike the discount rows, any non-zero VAT, negative included, gets a row.
            if (order.VAT != 0)
            {
                email = new MailTemplate(Templates.OrderSummaryItemTemplate);
                // The rate in the label comes from configuration, not from the order; e.g. 0.2 ×
                // 100 gives "20.0" with the "f1" format, using the current culture's decimal
                // separator.
                string vatValue = (Config<Constants.Constants>.Current.VAT * 100).ToString("f1");
                email.AppendParam("Title", string.Format(UI.VatTemplate, vatValue));
                email.AppendParam("Value", FormatMoney(order.VAT, order, useCustomerCurrency), false);

                sb.Append(email.Body);
            }

            // Count is the sum of quantities, not the number of lines: lines with quantities 3 and
            // 1 give 4.
            int itemsCount = 0;
            foreach (var item in order.Items)
            {
                itemsCount += item.Quantity;
            }

            // The grand total row uses its own OrderGrandTotalItemTemplate and is always the last
            // row.
            email = new MailTemplate(Templates.OrderGrandTotalItemTemplate);
            email.AppendParam("GrandTotalText", TemplatesUI.GrandTotalText);
            email.AppendParam("Count", itemsCount.ToString());
            email.AppendParam("GrandTotal", FormatMoney(order.GrandTotal, order, useCustomerCurrency), false);

            sb.Append(email.Body);

            return sb.ToString();
        }

        /// <summary>
        /// Returns empty text unless the service reports the order as downloadable. Otherwise it
        /// builds the expiry span from the configured days and hours, leaving out a zero part, and
        /// wraps it in LinksWillBeActiveFor. Example: Days 2, Hours 12 gives the days text, a
        /// space, then the hours text.
        /// </summary>
        private static string GetDownloadableTokensDisclaimer(IOrder order)
        {
            string result = string.Empty;

            if (PaymentOrderService.Instance.OrderIsDownloadable(order) == true)
            {
                var sb = new StringBuilder();

                if (Config<DownloadLinkExpiration>.Current.Days != 0)
                {
                    sb.AppendFormat(TemplatesUI.DaysDurationTemplate, Config<DownloadLinkExpiration>.Current.Days);
                }
                if (Config<DownloadLinkExpiration>.Current.Hours != 0)
                {
                    // The space is added only when a days part came first, so hours alone have no
                    // leading space.
                    if (sb.Length > 0)
                    {
                        sb.Append(" ");
                    }
                    sb.AppendFormat(TemplatesUI.HoursDurationTemplate, Config<DownloadLinkExpiration>.Current.Hours);
                }

                // When both days and hours are zero, the result stays empty even for a
                // downloadable order.
                if (sb.Length > 0)
                {
                    // The StringBuilder is passed as a format argument, and string.Format renders
                    // it through ToString.
                    result = string.Format(TemplatesUI.LinksWillBeActiveFor, sb);
                }
            }

            return result;
        }

        #endregion
        
        #region Send Gift Voucher Code

        /// <summary>
        /// Expects instance.Customer, its CustomerProfile and instance.Voucher to be set. The name
        /// comes from the profile, but the address is the email argument, not one read from the
        /// account.
        /// </summary>
        public static bool SendGiftVoucherCode(GiftVoucherInstance instance, string email)
        {
            string name = instance.Customer.CustomerProfile.Name;
            
            MailTemplate mail = new MailTemplate(
                Templates.HeaderTemplate, Templates.GiftVoucherActivated, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = name,
                ToEmail = email,
                Subject = TemplatesUI.GiftVoucherActivatedSubject
            };
            mail.AppendDefaultParams();
                        
            string voucherTitle = instance.Voucher.Title;
            // A customer who chose no currency is written to in the shop's own.
            string voucherValue = currencyHelper.FormatMoney(instance.Voucher.Price, instance.Customer.CustomerProfile.Currency ?? currencyHelper.CurrencyProvider.GetSystemCurrency());

            mail.AppendGreeting(name);
            // GiftVoucherActivatedMessage receives the voucher title as {0} and the formatted
            // value as {1}.
            mail.AppendParam("Message", string.Format(TemplatesUI.GiftVoucherActivatedMessage, voucherTitle, voucherValue));
            mail.AppendParam("CodeTitle", TemplatesUI.GiftVoucherCodeTitle);
            // The voucher code itself is placed in the mail as plain text.
            mail.AppendParam("Code", instance.Code);
            mail.AppendParam("Instruction", TemplatesUI.GiftVoucherInstruction);
            mail.AppendSignature(GlobalSettingsCollection.Instance.AdminEmailValue, BaseApplication.ApplicationPath);

            return mail.Send();
        }

        #endregion
        
        #region Send Subscription Notification

        /// <summary>
        /// Same header, body and footer pattern as the gift voucher mail. The recipient address is
        /// the email argument, and the name is taken from the customer's profile.
        /// </summary>
        public static bool SendSubscriptionNotification(CustomerSubscription customerSubscription, string email)
        {
            string name = customerSubscription.Customer.CustomerProfile.Name;
            
            MailTemplate mail = new MailTemplate(
                Templates.HeaderTemplate, Templates.SubscriptionActivated, Templates.FooterTemplate)
                {
                    From = BaseApplication.Config.Mail.AdminName,
                    FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                    To = name,
                    ToEmail = email,
                    Subject = TemplatesUI.SubscriptionActivatedNotification
                };
            mail.AppendDefaultParams();

            mail.AppendGreeting(name);
                        
            string subscriptionTitle = customerSubscription.Subscription.Title;
            int subscriptionLength = customerSubscription.Length;
            // The expiry date is formatted by the IObjectFormatter resolved at type
            // initialisation.
            string subscriptionExpiryDate = formatProvider.FormatDateTime(customerSubscription.ExpiryDate);
            // SubscriptionActivatedComment receives the title as {0}, the length as {1} and the
            // formatted expiry date as {2}.
            mail.AppendParam("Message", string.Format(TemplatesUI.SubscriptionActivatedComment, subscriptionTitle, subscriptionLength, subscriptionExpiryDate));
            
            mail.AppendSignature(GlobalSettingsCollection.Instance.AdminEmailValue, BaseApplication.ApplicationPath);

            return mail.Send();            
        }

        #endregion
                
        #region Send Support and Admin mails

        /// <summary>
        /// Writes Address1, then Address2 only when present, then the town name and postcode, each
        /// followed by a new line. Trim removes the final new line before the text goes to
        /// FormatTextWithNewline. profile.Town must be set, because its Name is read directly.
        /// </summary>
        public static string GetCustomerAddress(ICustomer profile)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(profile.Address1 + Environment.NewLine);

            if (!string.IsNullOrEmpty(profile.Address2))
            {
                sb.Append(profile.Address2 + Environment.NewLine);
            }

            sb.Append(profile.Town.Name + Environment.NewLine);
            sb.Append(profile.Postcode + Environment.NewLine);

            return TextUtility.FormatTextWithNewline(sb.ToString().Trim(), int.MaxValue);
        }

        #region Registration & Profile

        /// <summary>
        /// Sends emails to customer
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="password"></param>
        public static bool RegistrationComplete(Customer customer, string password)
        {
            // A null customer returns false without sending. CustomerProfile and Account are read
            // without checks.
            if (customer == null)
            {
                return false;
            }
            MailTemplate email = new MailTemplate(Templates.HeaderTemplate, Templates.RegistrationCustomer, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = customer.CustomerProfile.FirstName + " " + customer.CustomerProfile.LastName,
                ToEmail = customer.Account.Email,
                Subject = TemplatesUI.RegistrationSubject
            };
            
            email.AppendDefaultParams();
            // Values are filled first, then the label texts; the two helpers together set every
            // parameter the registration template uses.
            FillRegistrationCompleteCustomerFields(email, customer, password);
            FillRegistrationCompleteCustomerUI(email);
            
            return email.Send();
        }

        /// <summary>
        /// Login, first name and the password argument all pass through FormatText with the word
        /// limit. The password is whatever value the caller supplies.
        /// </summary>
        private static void FillRegistrationCompleteCustomerFields(MailTemplate email, Customer customer, string password)
        {
            email.AppendParam("FirstName", TextUtility.FormatText(customer.CustomerProfile.FirstName, maxWordLength));
            email.AppendParam("SupportEmail", GlobalSettingsCollection.Instance.SupportEmailValue);
            email.AppendParam("UserName", TextUtility.FormatText(customer.Account.Login, maxWordLength));
            email.AppendParam("Password", TextUtility.FormatText(password, maxWordLength));
            email.AppendParam("AdminTitle", BaseApplication.Config.Mail.AdminName);
            email.AppendParam("AdminEmail", GlobalSettingsCollection.Instance.AdminEmailValue);
            // The site title is read from the custom configuration key "siteTitle".
            email.AppendParam("SiteTitle", BaseApplication.Config.Custom["siteTitle"]);
            email.AppendParam("SiteUrl", BaseApplication.ApplicationPath);
        }


        /// <summary>
        /// Fills only label texts from TemplatesUI; it reads nothing from the customer.
        /// </summary>
        private static void FillRegistrationCompleteCustomerUI(MailTemplate email)
        {
            email.AppendParam("Dear", TemplatesUI.Dear);
            email.AppendParam("ThanksForRegistrationText", TemplatesUI.ThanksForRegistrationText);
            email.AppendParam("QuestionsText", TemplatesUI.QuestionsText);
            email.AppendParam("EmailSupportText", TemplatesUI.EmailSupportText);
            email.AppendParam("KindRegards", TemplatesUI.KindRegards);
            email.AppendParam("UsernameText", TemplatesUI.UsernameText);
            email.AppendParam("PasswordText", TemplatesUI.PasswordText);
            email.AppendParam("Administrator", TemplatesUI.Administrator);
            email.AppendParam("Support", TemplatesUI.Support);
        }

        /// <summary>
        /// Sends email to admin
        /// </summary>
        /// <param name="customer"></param>
        public static bool RegistrationCompleteAdmin(Customer customer)
        {
            // Like RegistrationComplete, returns false for a null customer, but sends to the admin
            // address instead of the customer.
            if (customer == null)
            {
                return false;
            }
            MailTemplate email = new MailTemplate(Templates.HeaderTemplate, Templates.RegistrationAdmin, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = BaseApplication.Config.Mail.AdminName,
                ToEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                Subject = TemplatesUI.RegistrationSubject
            };

            email.AppendDefaultParams();
            // Personal detail values and their field labels are always filled as a pair; the admin
            // registration, admin profile and customer profile mails share them.
            FillInPersonalDetails(email, customer);
            FillInPersonalDetailsTitles(email);

            email.AppendParam("UserRegisteredAdminNotificationText", TemplatesUI.UserRegisteredAdminNotificationText);

            return email.Send();
        }

        /// <summary>
        /// Admin copy of a profile change, built the same way as RegistrationCompleteAdmin but with
        /// the profile-changed template, subject and message text.
        /// </summary>
        public static bool ProfileChangedAdmin(Customer customer)
        {
            if (customer == null)
            {
                return false;
            }
            MailTemplate email = new MailTemplate(Templates.HeaderTemplate, Templates.ProfileChangedAdmin, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = BaseApplication.Config.Mail.AdminName,
                ToEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                Subject = TemplatesUI.ProfileChangedSubject
            };

            email.AppendDefaultParams();
            FillInPersonalDetails(email, customer);
            FillInPersonalDetailsTitles(email);

            email.AppendParam("ProfileChangedAdminNotificationText", TemplatesUI.ProfileChangedAdminNotificationText);

            return email.Send();
        }

        /// <summary>
        /// Sends email to user that his profile was changed
        /// </summary>
        /// <param name="customer"></param>
        public static bool ProfileChanged(Customer customer, string password)
        {
            // A null customer returns false without sending. The customer copy adds the
            // ProfileChanged label texts on top of the shared personal details.
            if (customer == null)
            {
                return false;
            }
            MailTemplate email = new MailTemplate(Templates.HeaderTemplate, Templates.ProfileChangedCustomer, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = customer.CustomerProfile.FirstName + " " + customer.CustomerProfile.LastName,
                ToEmail = customer.Account.Email,
                Subject = TemplatesUI.ProfileChangedSubject
            };

            email.AppendDefaultParams();
            FillInPersonalDetails(email, customer);
            FillInPersonalDetailsTitles(email);
            FillProfileChangedCustomerUI(email);

            return email.Send();
        }

        /// <summary>
        /// Fills the site and contact values and the label texts that only the customer
        /// profile-changed template uses.
        /// </summary>
        private static void FillProfileChangedCustomerUI(MailTemplate email)
        {
            email.AppendParam("AdminTitle", BaseApplication.Config.Mail.AdminName);
            email.AppendParam("SupportEmail", GlobalSettingsCollection.Instance.SupportEmailValue);
            email.AppendParam("AdminEmail", GlobalSettingsCollection.Instance.AdminEmailValue);
            email.AppendParam("SiteTitle", BaseApplication.Config.Custom["siteTitle"]);
            email.AppendParam("SiteUrl", BaseApplication.ApplicationPath);

            email.AppendParam("Dear", TemplatesUI.Dear);
            email.AppendParam("PersonalDetailsChangedText", TemplatesUI.PersonalDetailsChangedText);
            email.AppendParam("KindRegards", TemplatesUI.KindRegards);
            email.AppendParam("Administrator", TemplatesUI.Administrator);
            email.AppendParam("Support", TemplatesUI.Support);
        }

        /// <summary>
        /// Field labels come from CustomerConfig.FieldStrings, keyed by property paths such as
        /// "CustomerProfile.Town.County".
        /// </summary>
        private static void FillInPersonalDetailsTitles(MailTemplate email)
        {
            email.AppendParam("TitleText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Title"]);
            email.AppendParam("FirstNameText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.FirstName"]);
            email.AppendParam("LastNameText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.LastName"]);
            email.AppendParam("EmailText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["Account.Email"]);
            email.AppendParam("PhoneText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Phone"]);
            email.AppendParam("MobileText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Mobile"]);
            email.AppendParam("FaxText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Fax"]);
            email.AppendParam("AdvertisementSourceText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["AdvertisementSource"]);
            email.AppendParam("CompanyText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Company"]);

            email.AppendParam("Address1Text", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Address"]);
            email.AppendParam("Address2Text", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Address2"]);
            email.AppendParam("TownText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Town"]);
            email.AppendParam("CountyText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Town.County"]);
            email.AppendParam("PostcodeText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Postcode"]);
            email.AppendParam("CountryText", Config<Core.DBO.Config.Customers.CustomerConfig>.Current.FieldStrings["CustomerProfile.Town.County.Country"]);

            // Section headings for the two address blocks that FillInPersonalDetails fills.
            email.AppendParam("DeliveryAddressSection", TemplatesUI.DeliveryAddressSection);
            email.AppendParam("BillingAddressSection", TemplatesUI.BillingAddressSection);

            email.AppendParam("RecieveEmailsText", TemplatesUI.RecieveEmailsText);
        }

        /// <summary>
        /// Every text value goes through AppendFormat, so empty ones show the NotSpecified label.
        /// CustomerProfile.Title is read directly, so it must be set.
        /// </summary>
        private static void FillInPersonalDetails(MailTemplate email, Customer customer)
        {
            email.AppendParam("Title", TextUtility.FormatText(customer.CustomerProfile.Title.Name, maxWordLength));
            AppendFormat(email, "FirstName", customer.CustomerProfile.FirstName);
            AppendFormat(email, "LastName", customer.CustomerProfile.LastName);
            AppendFormat(email, "Email", customer.Account.Email);
            AppendFormat(email, "Mobile", customer.CustomerProfile.Mobile);
            AppendFormat(email, "Phone", customer.CustomerProfile.Phone);
            AppendFormat(email, "Fax", customer.CustomerProfile.Fax);
            // A missing advertisement source shows the literal "None" rather than the NotSpecified
            // label used for other empty fields.
            if (customer.AdvertisementSource != null)
            {
                AppendFormat(email, "AdvertisementSource", customer.AdvertisementSource.Title);
            }
            else
            {
                email.AppendParam("AdvertisementSource", "None");
            }
            AppendFormat(email, "Company", customer.CustomerProfile.Company);

            AppendFormat(email, "Address1", customer.CustomerProfile.Address);
            AppendFormat(email, "Address2", customer.CustomerProfile.Address2);
            AppendFormat(email, "Town", customer.CustomerProfile.TownName);
            AppendFormat(email, "Postcode", customer.CustomerProfile.Postcode);
            AppendFormat(email, "County", customer.CustomerProfile.CountyName);
            AppendFormat(email, "Country", customer.CustomerProfile.CountryName);

            // The Billing* parameters are filled from the customer's main delivery address.
            Address billingAddress = AddressService.Instance.GetMainDeliveryAddress(customer.CustomerID);

            // With no stored address, EmptyAddress supplies the fields, so every Billing*
            // parameter is still filled.
            if (billingAddress == null)
            {
                billingAddress = AddressService.EmptyAddress;
            }

            AppendFormat(email, "BillingAddress1", billingAddress.AddressLine1);
            AppendFormat(email, "BillingAddress2", billingAddress.AddressLine2);
            AppendFormat(email, "BillingTown", billingAddress.TownName);
            AppendFormat(email, "BillingPostcode", billingAddress.Postcode);
            AppendFormat(email, "BillingCounty", billingAddress.CountyName);
            AppendFormat(email, "BillingCountry", billingAddress.CountryName);

            // IsSubscriber is nullable; null is treated the same as false.
            if (customer.IsSubscriber ?? false)
            {
                email.AppendParam("RecieveEmails", TemplatesUI.Yes);
            }
            else
            {
                email.AppendParam("RecieveEmails", TemplatesUI.No);
            }
        }

        #endregion

        #region Out of stock

        /// <summary>
        /// Sent to the admin address. When product is null, the label parameters are still filled
        /// but ProductTitle and ProductReference are not, and the mail is still sent.
        /// </summary>
        public static bool ProductOutOfStock(Product product)
        {
            MailTemplate email = new MailTemplate(Templates.HeaderTemplate, Templates.ProductOutOfStock, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = BaseApplication.Config.Mail.AdminName,
                ToEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                Subject = TemplatesUI.OutOfStockSubject
            };

            email.AppendDefaultParams();
            
            email.AppendParam("OutOfStockMessage", TemplatesUI.OutOfStockMessage);
            email.AppendParam("Title", TemplatesUI.ProductTitle);
            email.AppendParam("Reference", TemplatesUI.Reference);
            
            if (product != null)
            {
                email.AppendParam("ProductTitle", TextUtility.FormatText(product.Title, maxWordLength));
                email.AppendParam("ProductReference", TextUtility.FormatText(product.Reference, maxWordLength));
            }

            return email.Send();
        }

        #endregion

        #region Contact Form

        /// <summary>
        /// Sends two mails from one submission: the full message to the admin address and an
        /// acknowledgement back to the visitor. The local adminEmail holds the address the visitor
        /// entered, and it becomes the visitor mail's recipient.
        /// </summary>
        public static bool SendContactFormMessages(
            string firstName, string lastName, string email, string contactNumber, string message)
        {
            var adminEmail = email;
            string fullName = string.Format("{0} {1}", firstName, lastName);
            // The message is word-limited first, then converted by TextAreaToHtml before it is
            // placed unencoded into the admin mail.
            string formatedMessage = TextUtility.TextAreaToHtml(TextUtility.FormatText(message, maxWordLength));

            //send to admin
            MailTemplate admin = new MailTemplate(
                Templates.HeaderTemplate, Templates.ContactUsTemplate, Templates.FooterTemplate)
            {
                From = fullName,
                To = BaseApplication.Config.Mail.ContactName,
                Subject = TemplatesUI.ContactFormToAdminSubject
            };
           
            // The AdminEmail setting is used when it exists and is non-empty; otherwise the
            // configured ContactEmail is used. The visitor mail below repeats the same choice for
            // its sender.
            Core.DBO.Entity.SiteOptions.Setting<string> setting = GlobalSettingsCollection.Instance.GetSetting<string>(GlobalSettings.AdminEmail);
            if (setting != null && !string.IsNullOrEmpty(setting.Value))
            {
                admin.ToEmail = setting.Value;
            }
            else
            {
                admin.ToEmail = BaseApplication.Config.Mail.ContactEmail;
            }
            // The admin mail is sent from and to the same address; only its display name, From,
            // carries the visitor's full name.
            admin.FromEmail = admin.ToEmail;
            admin.AppendDefaultParams();

            admin.AppendParam("Message", TemplatesUI.ContactFormMessageToAdmin, false);

            // Client details are stacked rows from ClientDetailsElementTemplate: user name, email
            // and, only when one was given, a contact number.
            StringBuilder sbClientDetails = new StringBuilder();

            MailTemplate clientElementTextTemplate = new MailTemplate(Templates.ClientDetailsElementTemplate);
            clientElementTextTemplate.AppendParam("ElementTitle", TemplatesUI.User);
            clientElementTextTemplate.AppendParam("ElementValue", fullName);
            sbClientDetails.Append(clientElementTextTemplate.Body);

            clientElementTextTemplate = new MailTemplate(Templates.ClientDetailsElementTemplate);
            clientElementTextTemplate.AppendParam("ElementTitle", TemplatesUI.Email);
            clientElementTextTemplate.AppendParam("ElementValue", adminEmail);
            sbClientDetails.Append(clientElementTextTemplate.Body);
            if (!string.IsNullOrEmpty(contactNumber))
            {
                clientElementTextTemplate = new MailTemplate(Templates.ClientDetailsElementTemplate);
                clientElementTextTemplate.AppendParam("ElementTitle", TemplatesUI.ContactNumber);
                clientElementTextTemplate.AppendParam("ElementValue", contactNumber);
                sbClientDetails.Append(clientElementTextTemplate.Body);
            }

            admin.AppendParam("ClientDetails", sbClientDetails.ToString(), false);
            admin.AppendParam("Text", formatedMessage, false);
            admin.AppendParam("MessageTitle", TemplatesUI.MessageTitle);

            //send to user
            MailTemplate user = new MailTemplate(
                Templates.HeaderTemplate, Templates.ContactUsTemplate, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.ContactName,
                To = fullName,
                ToEmail = adminEmail,
                Subject = TemplatesUI.ContactFormSubject
            };
            if (setting != null && !string.IsNullOrEmpty(setting.Value))
            {
                user.FromEmail = setting.Value;
            }
            else
            {
                user.FromEmail = BaseApplication.Config.Mail.ContactEmail;
            }

            user.AppendDefaultParams();

            user.AppendParam("Message", TemplatesUI.ContactFormMessageToUser, false);
            user.AppendParam("ClientDetails", string.Empty, false);        
            user.AppendParam("Text", string.Empty, false);            
            user.AppendParam("MessageTitle", TemplatesUI.MessageTitle);
            
            // && short-circuits: when the admin mail fails, the visitor mail is never sent. True
            // only when both succeed.
            return admin.Send() && user.Send();
        }

        #endregion

        #region E-Mail Password

        public static bool SendPassword(Customer customer)
        {
            // Returns false without sending when the customer, its profile or its account is
            // missing.
            if (customer == null || customer.CustomerProfile == null || customer.Account == null)
            {
                return false;
            }
            MailTemplate email = new MailTemplate(Templates.HeaderTemplate, Templates.ForgotPasswordTemplate, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = customer.CustomerProfile.Name,
                ToEmail = customer.Account.Email,
                Subject = TemplatesUI.ForgotPasswordSubject
            };
            
            email.AppendDefaultParams();
            
            email.AppendParam("Dear", TemplatesUI.Dear);
            // Name, login and password are passed with false, unlike the label texts around them.
            email.AppendParam("Name", customer.CustomerProfile.Name, false);
            email.AppendParam("EmailWithPersonalDetails", TemplatesUI.EmailWithPersonalDetails);
            email.AppendParam("UseFollowingDetailsToLogin", TemplatesUI.UseFollowingDetailsToLogin);
            email.AppendParam("LoginTitle", TemplatesUI.Login);
            email.AppendParam("Login", customer.Account.Login, false);
            email.AppendParam("PasswordTitle", TemplatesUI.Password);
            // The value placed in the mail is the stored Account.Password.
            email.AppendParam("Password", customer.Account.Password, false);
            email.AppendParam("KindRegards", TemplatesUI.KindRegards);
            email.AppendParam("SiteAdministrator", TemplatesUI.SiteAdministrator);
            email.AppendParam("Email", TemplatesUI.Email);
            email.AppendParam("AdminEmail", GlobalSettingsCollection.Instance.AdminEmailValue);
            email.AppendParam("Website", TemplatesUI.Website);
            email.AppendParam("SiteUrl", BaseApplication.ApplicationPath);

            return email.Send();
        }

        #endregion

        #region Send Product Link To Friend

        /// <summary>
        /// The sender's name, the friend's name and the product title are HTML-encoded, while the
        /// personal message goes through TextAreaToHtml. product must not be null, because its
        /// Title is read on the first lines.
        /// </summary>
        public static bool SendLinkToFriend(string userName, string userMessage, string friendName, string friendMail, Product product)
        {
            string htmlMessage = System.Web.HttpUtility.HtmlEncode(userName);
            string htmlMessageToFriend = System.Web.HttpUtility.HtmlEncode(friendName);            
            string htmlMessageToFriendMess = TextUtility.TextAreaToHtml(userMessage);
            string htmlMessageTitle = System.Web.HttpUtility.HtmlEncode(product.Title);

            // The friend's encoded name is used both as the recipient display name and as the
            // FriendName parameter.
            MailTemplate friendEmail = new MailTemplate(
                Templates.HeaderTemplate, Templates.SendLinkToFriend, Templates.FooterTemplate)
            {
                From = BaseApplication.Config.Mail.AdminName,
                FromEmail = GlobalSettingsCollection.Instance.AdminEmailValue,
                To = htmlMessageToFriend,
                ToEmail = friendMail,
                Subject = TemplatesUI.SendLinkToFriendSubject
            };

            friendEmail.AppendDefaultParams();

            friendEmail.AppendParam("Dear", TemplatesUI.Dear);
            friendEmail.AppendParam("FriendName", htmlMessageToFriend, false);
            friendEmail.AppendParam("SendLinkMessageStart", TemplatesUI.SendLinkMessageStart);
            friendEmail.AppendParam("UserName", htmlMessage, false);
            friendEmail.AppendParam("SendLinkMessageEnd", TemplatesUI.SendLinkMessageEnd);
            friendEmail.AppendParam("ProductTitle", htmlMessageTitle, false);
            // The product link comes from UrlBuilder and is placed without encoding.
            friendEmail.AppendParam("Url", UrlBuilder.GetProductDetailsUrl(product), false);            
            friendEmail.AppendParam("Message", htmlMessageToFriendMess, false);
            friendEmail.AppendParam("YourFriendSays", TemplatesUI.YourFriendSays);

            string htmlMessageToFriendDesc;
            // DescriptionTemplate receives the label as {0} and the description as {1}. An empty
            // description sets the parameter to empty text, so the placeholder is still filled.
            if (!string.IsNullOrEmpty(product.Description))
            {
                htmlMessageToFriendDesc = string.Format(TemplatesUI.DescriptionTemplate, TemplatesUI.Description, product.Description);
                friendEmail.AppendParam("ProductDescription", htmlMessageToFriendDesc, false);
            }
            else
            {
                friendEmail.AppendParam("ProductDescription", "", false);
            }
            return friendEmail.Send();
        }
        #endregion
        #endregion

        /// <summary>
        /// Null or empty values are replaced by the NotSpecified label, and both cases pass through
        /// FormatText with maxWordLength.
        /// </summary>
        private static void AppendFormat(MailTemplate email, string paramName, string paramValue)
        {
            if (!string.IsNullOrEmpty(paramValue))
            {
                email.AppendParam(paramName, TextUtility.FormatText(paramValue, maxWordLength));
            }
            else
            {
                email.AppendParam(paramName, TextUtility.FormatText(UI.NotSpecified, maxWordLength));
            }
        }

        /// <summary>
        /// useCustomerCurrency true formats in order.Currency; false uses SystemMoney. The value is
        /// passed on as a nullable decimal, so handling of null is left to CurrencyHelper.
        /// </summary>
        private static string FormatMoney(decimal? value, IOrder order, bool useCustomerCurrency)
        {
            string result;

            if (useCustomerCurrency)
            {
                result = currencyHelper.FormatMoney(value, order.Currency);
            }
            else
            {
                result = currencyHelper.SystemMoney(value);
            }

            return result;
        }
    }
}
