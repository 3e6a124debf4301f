using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    /// <summary>
    /// Determines path to email templates.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/EmailTemplates.xml")]
    public class EmailTemplates : norteNia.Core.Config.Constants.Config<EmailTemplates>
    {
        /// <summary>Gets or sets email templates directory</summary>
        public string MailTemplatesDirectoryTemplate = @"Files\Templates\";
        /// <summary>Gets or sets header template file name</summary>
        public string HeaderTemplate = "Header.tpl";
        /// <summary>Gets or sets footer template file name</summary>
        public string FooterTemplate = "Footer.tpl";
        /// <summary>Gets or sets order dispatched template file name</summary>
        public string OrderDispatchedTemplate = "OrderDispatched.tpl";
        /// <summary>Gets or sets order details template file name</summary>
        public string OrderDetailsTemplate = "OrderDetails.tpl";
        /// <summary>Gets or sets order item template file name</summary>
        public string OrderItemTemplate = "OrderItem.tpl";
        /// <summary>Gets or sets order summary item template file name</summary>
        public string OrderSummaryItemTemplate = "OrderSummaryItem.tpl";
        /// <summary>Gets or sets order grand total item template file name</summary>
        public string OrderGrandTotalItemTemplate = "OrderGrandTotalItem.tpl";
        /// <summary>Gets or sets contact us template file name</summary>
        public string ContactUsTemplate = "ContactUs.tpl";
        
        /// <summary>Gets or sets client details element template file name</summary>
        public string ClientDetailsElementTemplate = "ClientDetailsElement.tpl";
        /// <summary>Gets or sets forgot password template file name</summary>
        public string ForgotPasswordTemplate = "ForgotPasswordBody.tpl";
        /// <summary>Gets or sets marketing header template file name</summary>
        public string MarketingHeaderTemplate = "MarketingHeader.tpl";
        /// <summary>Gets or sets marketing body template file name</summary>
        public string MarketingBodyTemplate = "MarketingBody.tpl";
        /// <summary>Gets or sets marketing footer template file name</summary>
        public string MarketingFooterTemplate = "MarketingFooter.tpl";

        /// <summary>Represents plain email's header template file name.</summary>
        public string PlainHeaderTemplate = "PlainHeader.tpl";
        /// <summary>Represents plain email's text template file name.</summary>
        public string PlainTextLetterTemplate = "PlainTextLetter.tpl";
        /// <summary>Represents plain email's footer file name.</summary>
        public string PlainFooterTemplate = "PlainFooter.tpl";

        /// <summary>Represents product stock notification email template file name.</summary>
        public string ProductOutOfStock = "ProductOutOfStock.tpl";

        /// <summary>Represents profile changed notification email template for administrator.</summary>
        public string ProfileChangedAdmin = "ProfileChangedAdmin.tpl";
        /// <summary>Represents profile changed notification email template for customer.</summary>
        public string ProfileChangedCustomer = "ProfileChangedCustomer.tpl";
        /// <summary>Represents registration notification email template for administrator.</summary>
        public string RegistrationAdmin = "RegistrationAdmin.tpl";
        /// <summary>Represents registration notification email template for Customer.</summary>
        public string RegistrationCustomer = "RegistrationCustomer.tpl";
        /// <summary>Represents send link to friend notification email template.</summary>
        public string SendLinkToFriend = "SendLinkToFriend.tpl";
        /// <summary>Represents gift voucher has been activated notification email template.</summary>
        public string GiftVoucherActivated = "GiftVoucherActivated.tpl";
        /// <summary>Represents subscription has been activated notification email template.</summary>
        public string SubscriptionActivated = "SubscriptionActivated.tpl";
    }
}
