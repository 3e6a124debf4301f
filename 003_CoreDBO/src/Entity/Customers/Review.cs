using System;
using Core.DBO.Config.Customers;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Customers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Customers
{
    /// <summary>
    /// A review is a information given by customer about a product
    /// </summary>
    [Table("Reviews", EntityTitle = "Review")]
    public class Review : DBBusinessObject<Review>
    {
        /// <summary>
        /// Attribute review identifier property name
        /// </summary>
        public const string PReviewID = "ReviewID";

        /// <summary>
        /// Product identifier property name
        /// </summary>
        public const string PProductID = "Product.ProductID";

        /// <summary>
        /// Product property name
        /// </summary>
        public const string PProduct = "Product";

        /// <summary>
        /// The account_id property name
        /// </summary>
        public const string PAccountID = "AccountID";

        /// <summary>
        /// The creation_date property name
        /// </summary>
        public const string PCreationDate = "CreationDate";

        /// <summary>
        /// The text property name
        /// </summary>
        public const string PText = "Text";
        
        /// <summary>
        /// The first name of customer property name
        /// </summary>
        public const string PCustomerFirstName = "CustomerProfile.FirstName";
        
        /// <summary>
        /// The first name of administrator property name
        /// </summary>
        public const string PAdministratorFirstName = "Administrator.FirstName";

        /// <summary>
        /// The last name of customer property name
        /// </summary>
        public const string PCustomerLastName = "CustomerProfile.LastName";

        /// <summary>
        /// The last name of administrator property name
        /// </summary>
        public const string PAdministratorLastName = "Administrator.LastName";

        /// <summary>
        /// The author property name
        /// </summary>
        public const string PAuthor = "Author";

        /// <summary>
        /// Short text in Html encoded text
        /// </summary>
        public const string PShortText = "ShortText";
        
        /// <summary>
        /// The product title property name
        /// </summary>
        public const string PProductTitle = "Product.Title";

        #region Private variables

        /// <summary>
        /// The customer profile and the administrator are both optional; Author chooses between
        /// them when the review is displayed.
        /// </summary>
        private int? reviewID;
        private string text;
        private DateTime creationDate;
        private Product product;
        private int? accountID;
        private CustomerProfile customerProfile;
        private Administrator administrator;

        private bool isDebugObject;
        
        #endregion
        
        #region Properties
        /// <summary>
        /// Gets or sets the review identifier.
        /// </summary>
        /// <value>The review identifier.</value>
        [PrimaryKey]
        [Column]
        public int? ReviewID
        {
            // Null until the review is first saved.
            get { return reviewID; }
            set { reviewID = value; }
        }

        /// <summary>
        /// Gets or sets the review text.
        /// </summary>
        /// <value>The text.</value>
        [RequiredValidator(OrderNumber = 1)]
        [Column]
        [DisplayName("Text")]
        [StringMaxLengthValidator(MaxLength = 1000)]
        public string Text
        {
            // Required and at most 1000 characters. It may contain HTML, which ShortText strips
            // before making its preview.
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Corresponded product for this review.
        /// </summary>
        /// <value>The product.</value>
        [DisplayName("Product")]
        [SaveAction(CascadeTypes.None)]
        [RequiredValidator(OrderNumber = 2)]
        [ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties = false)]
        public Product Product
        {
            // Required. Because the cascade is None, saving a review only stores the ProductID and
            // never writes changes back to the product.
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// Gets or sets the account identifier.
        /// </summary>
        /// <value>The account identifier.</value>
        [DisplayName("Account ID")]
        [Column]
        public int? AccountID
        {
            // Plain account identifier, kept separately from the CustomerProfile relation.
            get { return accountID; }
            set { accountID = value; }
        }

        /// <summary>
        /// Gets or sets the customer profile.
        /// </summary>
        /// <value>The customer profile.</value>
        [ManyToOneRelation("CustomerProfileID", "CustomerProfileID", "CustomerProfiles", "CustomerProfileID", ParseInnerProperties = false)]
        [SaveAction(CascadeTypes.None)]
        public CustomerProfile CustomerProfile
        {
            // Saving a review never saves the profile, because the cascade is None.
            get { return customerProfile; }
            set { customerProfile = value; }
        }

        /// <summary>
        /// Gets or sets the administrator.
        /// </summary>
        /// <value>The administrator.</value>
        [SaveAction(CascadeTypes.None)]
        [ManyToOneRelation("AdministratorID", "AdministratorID", "Administrators", "AdministratorID", ParseInnerProperties = false)]
        public Administrator Administrator
        {
            // Saving a review never saves the administrator, because the cascade is None.
            get { return administrator; }
            set { administrator = value; }
        }
        
        /// <summary>
        /// Gets the author of review. Either administrator or customer.
        /// </summary>
        /// <value>The author.</value>
        [CompositeProperty(PCustomerFirstName, PCustomerLastName, PAdministratorFirstName, PAdministratorLastName)]
        [DisplayName("Author")]
        public string Author
        {
            get
            {
                // A customer with both names filled in always wins over an administrator; a
                // profile that is missing either name falls through to the administrator.
                if (CustomerProfile != null && !string.IsNullOrEmpty(CustomerProfile.FirstName) &&
                    !string.IsNullOrEmpty(CustomerProfile.LastName))
                {
                    return CustomerProfile.Name;
                }
                else if (Administrator != null && !string.IsNullOrEmpty(Administrator.FirstName) &&
                    !string.IsNullOrEmpty(Administrator.LastName))
                {
                    // Used only when the customer name was incomplete and the administrator has
                    // both names.
                    return Administrator.Name;
                }
                // Neither author has both names, so the result is an empty string rather than
                // null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        [Column]
        [DisplayName("Creation Date")]
        public DateTime CreationDate
        {
            // A non-nullable DateTime; if it is never assigned it stays DateTime.MinValue.
            get { return creationDate; }
            set { creationDate = value; }
        }

        /// <summary>
        /// Represent that object is debug mode.
        /// </summary>
        /// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            // Backs the framework debug-object flag.
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }

        /// <summary>
        /// Gets the text from <see cref="Text" /> which will be cut off by 30 characters and grouped.
        /// This text used in special cases as sample
        /// </summary>
        /// <value>The short text.</value>
        [DisplayName("Text")]
        [CompositeProperty(PText)]
        public string ShortText
        {
            get
            {
                // Null or empty text gives an empty preview, so the text utilities never receive
                // null.
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }
                // Order matters: HTML is converted first so tags do not count toward the length,
                // line breaks become spaces, the text is cut at 30 characters, and then ShrinkText
                // is applied with a limit of 45.
                var result = TextUtility.HtmlToTextArea(text);
                result = TextUtility.NewLineToSpace(result);
                result = TextUtility.CutTextNoEncode(result, 30);
                result = TextUtility.ShrinkText(result, 45);
                return result;
            }
        }

        /// <summary>
        /// Gets string representation of object.
        /// </summary>
        /// <returns>
        /// A string which can represent value of object
        /// </returns>
        public override string ToString()
        {
            // Can return an empty string when neither author has both names filled in.
            return Author;
        }

        /// <summary>
        /// Entity Configuration. Used to retreive schema of underlying DataBase table
        /// </summary>
        /// <value>The entity config.</value>
        public override IBaseEntityConfig Config
        {
            get
            {
                return Config<ReviewConfig>.Current;
            }
        }
        #endregion
    }
}
