/*
 * Holds the English wording for customer and administrator e-mails: subjects, headings, table
 * column labels, sign-offs and body sentences. Each is a public string field of a
 * Config<EmailTemplatesUI> subclass, and its initializer gives the text the field starts with. The
 * ConfigProvider attribute pairs the class with XmlConfigProvider and an XML path. The fields
 * share no state and need no call order. Several are composite format strings whose {n}
 * placeholders a caller fills by position.
 */
namespace Core.Web.Constants.UI
{
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Constants.Providers;

    /// <summary>
    /// Gives XmlConfigProvider this path string, with the #{c} token kept exactly as written, for
    /// the Config&lt;EmailTemplatesUI&gt; base to work with.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/EmailTemplatesUI.xml")]
    public class EmailTemplatesUI : Config<EmailTemplatesUI>
    {
        public string AllRightsReserved = "All rights reserved.";
        public string OrderCreatedNotification = "Order Confirmation";
        public string OrderDispatchedNotification = "Order Dispatched";
        public string OrderCanceledNotification = "Order Canceled";
        /// <summary>
        /// DaysDurationTemplate and HoursDurationTemplate produce a value that fits the {0} of
        /// LinksWillBeActiveFor. With string.Format, 30 gives "30 days". Formatting
        /// LinksWillBeActiveFor with that gives "The download links will be active for 30 days."
        /// </summary>
        public string DaysDurationTemplate = "{0} days";
        public string HoursDurationTemplate = "{0} hours";
        public string LinksWillBeActiveFor = "The download links will be active for {0}.";
        public string KindRegards = "Kind Regards";
        public string SiteAdministrator = "Core Administrator";
        public string Email = "E-mail";
        public string Website = "Website";
        public string SiteTitle = "CORE - E-Commerce";

        public string ForgotPasswordSubject = "Core Demo Site: Forgotten password";
        public string Dear = "Dear";
        public string EmailWithPersonalDetails = "This is an email with your personal details.";
        public string UseFollowingDetailsToLogin = "Please use the following details to login:";
        public string Login = "Login";
        public string Password = "Password";

        public string GrandTotalText = "Grand Total";
        public string ProductCode = "Product code";
        public string ProductName = "Product name";
        public string Quantity = "Qty";
        public string Price = "Price";
        public string YourBalance = "Your Balance";
        /// <summary>
        /// Ends in ": " with a trailing space, so text appended straight after it reads cleanly,
        /// for example "...out of stock: Mug".
        /// </summary>
        public string OutOfStockMessage = "The following product is out of stock: ";
        public string ProductTitle = "Title";
        public string Reference = "Reference";

        public string OutOfStockSubject = "Core Demo Site: Product out of stock";
        public string GiftVoucherActivatedSubject = "Core Demo Site: Gift voucher has been activated";
        public string DeliveryAddressSection = "Delivery Address";
        public string BillingAddressSection = "Billing Address";
        public string ProfileChangedAdminNotificationText = "The following customer has updated his profile details at the Core Demo Site: ";
        public string RecieveEmailsText = "Recieve Emails";
        public string Yes = "Yes";
        public string No = "No";
        public string PersonalDetailsChangedText = "You personal details have been changed.";
        public string Administrator = "Administrator";
        public string Support = "Support";
        public string UserRegisteredAdminNotificationText = "The following customer has registered on the Core Demo Site:";
        public string ProfileChangedSubject = "Core Demo Site: Profile Updated";

        public string RegistrationSubject = "Core Demo Site: Registration";
        public string ThanksForRegistrationText = "Thank you for registration with Core Demo Site.";
        /// <summary>
        /// The trailing space after "at" separates it from whatever is appended next, such as a
        /// support address or link text.
        /// </summary>
        public string QuestionsText = "If you have any questions about your account or experience any difficulties with the activation, please contact us at ";
        public string EmailSupportText = "emailsupport";
        public string UsernameText = "Username";
        public string PasswordText = "Password";

        /// <summary>
        /// SendLinkMessageStart and SendLinkMessageEnd carry their own spaces. A name concatenated
        /// between them reads "Your friend &lt;name&gt; thought that the following product might be
        /// interesting to you:".
        /// </summary>
        public string SendLinkMessageStart = "Your friend ";
        public string SendLinkMessageEnd = " thought that the following product might be interesting to you:";
        public string YourFriendSays = "Your friend says:";
        public string SendLinkToFriendSubject = "Your friend sent you a link";

        public string Description = "Description";
        /// <summary>
        /// Contains an HTML &lt;br/&gt; tag. Formatting with "Description" and "Blue mug" gives
        /// "Description: &lt;br/&gt;Blue mug", which shows as two lines only where the text is
        /// rendered as HTML.
        /// </summary>
        public string DescriptionTemplate = "{0}: <br/>{1}";

        public string ContactFormSubject = "Core Demo Site: Contact form sent";
        public string ContactFormToAdminSubject = "Core Demo Site: Contact form message";
        public string ContactFormMessageToAdmin = "<p>Contact Form with following details has been submitted to Site Administrator:</p>";
        public string ContactFormMessageToUser = "<p>Contact Form with following details has been successfully sent to the Site Administrator:</p>";
        public string User = "User";
        public string MessageTitle = "Message";
        public string Message = "Message";
        public string ContactNumber = "Contact number";

        /// <summary>
        /// The escaped \" characters put literal quotes around {0}. "Gift" and "50.00" give: Gift
        /// voucher "Gift" (50.00) has been activated. The sentence ends in a colon ahead of the
        /// code, which is not part of this string; GiftVoucherCodeTitle is a separate label.
        /// </summary>
        public string GiftVoucherActivatedMessage = "Gift voucher \"{0}\" ({1}) has been activated. To use the voucher, enter the following code at the checkout:";
        public string GiftVoucherInstruction = "You can use it as many times as you wish, until the funds are exhausted.";
        public string GiftVoucherCodeTitle = "Code";

        public string SubscriptionActivatedNotification = "Subscription Activated";
        /// <summary>
        /// Takes three arguments in order. "Gold", 30 and "end date" give: Subscription "Gold" has
        /// been activated. You can now access subscription only resources for 30 days (up to end
        /// date).
        /// </summary>
        public string SubscriptionActivatedComment = "Subscription \"{0}\" has been activated. You can now access subscription only resources for {1} days (up to {2}).";
        public string SubscriptionOrderCreatedComment = "You will be able to access subscription only resources when site administrator confirms the payment.";
        public string SubscriptionOrderCanceledComment = "";
    }
}
