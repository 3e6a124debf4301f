using Core.DBO.Entity.Emails;

namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// Email recipient with email
    /// </summary>
    public class RecipientWithEmail
    {
        /// <summary>
        /// Gets or sets the recipient.
        /// </summary>
        /// <value>The recipient.</value>
        public EmailReceipient Recipient { get; set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email { get; set; }
    }
}
