/*
 * Holds the English text for on-screen feedback in the web front end and admin pages. This covers
 * confirmations, validation errors, success notices and checkout, discount, voucher, captcha,
 * review and subscription messages. Each is a public string field of a Config<Messages> subclass
 * with its starting text in the initializer. The ConfigProvider attribute pairs the class with
 * XmlConfigProvider and an XML path. Fields are independent. Names ending in Template, and a few
 * others, contain {n} placeholders that callers fill by position with string.Format.
 */
namespace Core.Web.Constants.UI
{
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Constants.Providers;

    /// <summary>
    /// Gives XmlConfigProvider this path string, with the #{c} token left as written, for the
    /// Config&lt;Messages&gt; base to use.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/Messages.xml")]
    public class Messages : Config<Messages>
    {
        /// <summary>
        /// These confirmation strings are verbatim (@) literals, so each \n stays as the two
        /// characters backslash and n rather than a newline. With "product", the first gives "You
        /// are trying to delete the product. \n\nAre you sure you wish to continue?" with those
        /// characters intact.
        /// </summary>
        public string DeleteItemConfirmationTemplate = @"You are trying to delete the {0}. \n\nAre you sure you wish to continue?";
        /// <summary>
        /// Only the stem is filled in, so the "(s)" suffix always follows it: "order" gives "delete
        /// selected order(s)".
        /// </summary>
        public string DeleteSelectedItemsConfirmationMessageTemplate = @"You are trying to delete selected {0}(s). \n\nAre you sure you wish to continue?";
        public string DeleteConfirmationMessage = @"You are trying to delete selected media file(s) or category(ies). \n\nAre you sure you wish to continue?";
        public string DeleteActionDescriptionMessage = "Delete selected media files or categories";

        public string GoogleExportErrorMessage = "Some items couldn't be uploaded to Google Base.";
        public string GoogleExportSuccessfullMessage = "Items have been uploaded to Google Base successfully.";

        /// <summary>
        /// Formatting with a field label such as "e-mail" gives "Please enter e-mail.".
        /// </summary>
        public string RequiredMessageTemplate = "Please enter {0}.";
        public string AdvancedSearchRequiredMessage = "Please enter the search criteria.";

        public string ImportCancelMessage = "Import has been canceled.";
        public string InstallationSuccessMessage = "Installation has been completed successfully.";
        public string SuccessfulDuplicationMessage = "Item(s) has been duplicated successfully. Do not forget to edit automatically altered reference fields.";
        public string SuccessfulLinkResendMessage = "Link(s) has been resent successfully.";
        public string ResendingFailedMessage = "Resending failed. Please try to resend links later.";
        /// <summary>
        /// Ends with an HTML &lt;br /&gt; tag, so whatever follows starts on a new line only when
        /// the text is rendered as HTML.
        /// </summary>
        public string LogoDimentionsWarning = "Please upload high quality images of the corresponding dimensions (190x81).<br />";
        public string ContactUsSentMessage = "Your message has been sent successfully.";
        public string ContactUsErrorMessage = "Sorry, your message can not be sent. Please try again later.";
        public string WishListItemDeletedSuccess = "Item has been deleted successfully from your wish list.";

        public string AttachmentErrorMessage = "Attachment has been not uploaded. Please try another time.";
        public string EmailSendingErrorMessage = "Message is not sent. Please try another time.";
        public string EmailSuccessfullySentMessage = "Message has been sent successfully.";
        public string NoRecipientsMessage = "No recipients were selected.";
        public string EmptyEmailMessage = "The email text is empty.";
        public string SelectedEmailsSendingErrorMessage = "Some of the selected messages has not been sent. Please try another time.";
        public string SelectedEmailsSuccessfullySentMessage = "All of the selected messages have been sent successfully.";

        public string ForgotPasswordSuccessfulMessage = "Your password has been successfully sent to your email.";
        public string ForgotPasswordUnsuccessfulMessage = "Sorry, your password can not be sent. Please try again later.";
        public string ForgotPasswordNotFoundLoginMessage = "Your details could not be located in our system. Please try again.";

        /// <summary>
        /// Two positional arguments: "Mug" and 5 give "Mug quantity must not exceed 5.".
        /// </summary>
        public string ProductMaxMessageTemplate = "{0} quantity must not exceed {1}.";
        /// <summary>
        /// The escaped \" characters put literal quotes around the product name: "Mug" gives:
        /// Please enter quantity of product "Mug".
        /// </summary>
        public string RequiredQuantityMessageTemplate = "Please enter quantity of product \"{0}\".";
        public string IncorrectQuantityFormatMessageTemplate = "Please enter quantity of product \"{0}\" in correct format.";

        public string SuccessfullBasketUpdateMessage = "Your basket has been updated successfully.";
        /// <summary>
        /// Escaped quotes wrap {0} in the output, for example: Product "Mug" has been removed from
        /// your basket.
        /// </summary>
        public string SuccessfullProductDeletedMessage = "Product \"{0}\" has been removed from your basket.";
        public string PaymentMethodRequiredMessage = "Please select a payment method.";
        public string TermsNotConfirmedErrorMessage = "You must confirm that you have read terms and conditions before proceeding.";

        public string LogInForDiscountCodeMessage = "Please log in so we could check your discounts.";
        public string DiscountCodeNotFoundMessage = "There is no such a discount code.";
        public string InvalidDiscountCodeMessage = "Discount code can not be applied to the products in your basket.";
        public string SuccessDiscountCodeMessage = "Discount code has been applied successfully.";
        public string SuccessfullDiscountDeletedMessage = "This discount \"{0}\" has been canceled successfully.";

        public string GiftVoucherDuplicateCode = "Gift voucher with such code already applied.";
        public string GiftVoucherCouldNotBeFound = "Gift voucher with such code could not be found.";
        public string GiftVoucherSavedSuccess = "Gift voucher has been saved successfully.";
        public string GiftVoucherAppliedSuccess = "Gift voucher has been applied successfully.";
        /// <summary>
        /// Same pattern as the discount message above: {0} appears inside literal quotes, for
        /// example: Gift voucher "Gift" has been canceled successfully.
        /// </summary>
        public string GiftVoucherCanceledSuccess = "Gift voucher \"{0}\" has been canceled successfully.";

        public string Success = "Success";
        public string OneOrMoreErrors = "You've got some errors.";
        public string IncorrectCaptchaCodeMessage = "The code you typed does not match the code in the image.";
        /// <summary>
        /// Formatting with 60 gives "The code you typed has expired after 60 seconds.".
        /// </summary>
        public string CaptchaTimeoutMessageTemplate = "The code you typed has expired after {0} seconds.";
        public string CaptchaSuccessMessage = "Your code is valid.";

        /// <summary>
        /// Both bounds are positional: 1 and 5 give "Rating should be between 1 and 5.".
        /// </summary>
        public string IncorrectRatingMessage = "Rating should be between {0} and {1}.";
        public string RequiredContentMessage = "Please enter a message.";
        public string AccountBlockedForReviewMessage = "You can not add your review because you are not logged in or your account is blocked.";
        public string ProductUndefinedMessage = "You can not add your review because you are not logged in or the product is undefined.";

        public string RegistrationSuccessMessage = "You have been registered successfully.";
        public string ProfileChangedSuccessMessage = "Your profile has been changed successfully.";
        public string DetailsChangedSuccessMessage = "Your details has been saved successfully.";
        /// <summary>
        /// {0} names the field being checked: "e-mail" gives "The e-mail entered is not in a valid
        /// format.".
        /// </summary>
        public string InvalidEmailMessageTemplate = "The {0} entered is not in a valid format.";

        public string SendLinkToFriendFailedMessage = "Sorry, some error has occurred and your message has not been sent. Please try again later";
        public string NoProductInTheDatabase = "There is no product with such an id in the database";

        public string SubscriptionRequiredMessage = "The resource you requested requires a paid subscription";
        public string LoginForSubscriptionRequiredMessage = "The resource you requested requires a paid subscription. Please log in so we could check your subscriptions.";
        /// <summary>
        /// {0} is the kind of resource requested: "article" gives "The access to the requested
        /// article requires you to have a paid subscription...".
        /// </summary>
        public string SubscriptionRequiredTemplate = "The access to the requested {0} requires you to have a paid subscription. Any of the subscriptions listed below will grant you neccessary access level.";
        /// <summary>
        /// Argument order is subscription name, then resource kind. "Gold" and "article" give: You
        /// have already ordered a subscription ("Gold") for accessing the requested article...
        /// </summary>
        public string SubscriptionIsPendingTemplate = "You have already ordered a subscription (\"{0}\") for accessing the requested {1}. But your payment has not yet been approved by administrator.";
    }
}
