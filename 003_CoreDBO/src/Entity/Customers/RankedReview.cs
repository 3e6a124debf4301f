/*
 * Describes a ranked product review: its text, creation date, an optional numeric rank, an account
 * number, and links to the reviewed Product and to a CustomerProfile or an Administrator as
 * author. The P constants give property paths as strings, and the dotted ones reach into related
 * objects. Author is computed from whichever linked person has both first and last names filled
 * in, and ToString shows that author.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Products;

namespace Core.DBO.Entity.Customers
{
    /// <summary>
    /// The Table attribute names RankedReviews as the storage table and Ranked Review as the title
    /// of the entity.
    /// </summary>
    [Table("RankedReviews", EntityTitle = "Ranked Review")]
    public class RankedReview : DBBusinessObject<RankedReview>
    {
        #region Constants

        public const string PReviewID = "ReviewID";

        /// <summary>
        /// Dotted path to the key of the related Product; PProduct below names the relation itself.
        /// </summary>
        public const string PProductID = "Product.ProductID";

        public const string PProduct = "Product";

        public const string PAccountID = "AccountID";

        public const string PCreationDate = "CreationDate";

        public const string PText = "Text";

        /// <summary>
        /// These four name paths are the same ones that Author lists in its CompositeProperty, so
        /// they match what its getter reads.
        /// </summary>
        public const string PCustomerFirstName = "CustomerProfile.FirstName";

        public const string PAdministratorFirstName = "Administrator.FirstName";

        public const string PCustomerLastName = "CustomerProfile.LastName";

        public const string PAdministratorLastName = "Administrator.LastName";

        #endregion

        #region Fields

        /// <summary>
        /// Nullable key, which is null until the object has a key value.
        /// </summary>
        private int? reviewID;
        private string text;
        private DateTime creationDate;
        private Product product;
        private int? accountID;
        private int? rankValue;
        private bool isDebugObject;
        private CustomerProfile customerProfile;
        private Administrator administrator;

        #endregion

        #region Public Properties

        [PrimaryKey, Column]
        public int? ReviewID
        {
            get { return this.reviewID; }
            set { this.reviewID = value; }
        }

        /// <summary>
        /// OrderNumber 1 puts the presence check before the 1000-character limit.
        /// </summary>
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 1000)]
        [Column]
        [DisplayName("Text")]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Required relation; SaveAction None declares that the Product is not cascaded when a
        /// review is saved, and ParseInnerProperties is false.
        /// </summary>
        [ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties=false)]
        [RequiredValidator(OrderNumber = 2)]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
        [DisplayName("Product")]
        public Product Product
        {
            get { return this.product; }
            set { this.product = value; }
        }

        [Column]
        [DisplayName("Account ID")]
        public int? AccountID
        {
            get { return this.accountID; }
            set { this.accountID = value; }
        }

        /// <summary>
        /// Not required; this link and the Administrator link are the two sources that Author
        /// checks in turn.
        /// </summary>
        [ManyToOneRelation("CustomerProfileID", "CustomerProfileID", "CustomerProfiles", "CustomerProfileID", ParseInnerProperties=false)]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
        public CustomerProfile CustomerProfile
        {
            get { return this.customerProfile; }
            set { this.customerProfile = value; }
        }

        [ManyToOneRelation("AdministratorID", "AdministratorID", "Administrators", "AdministratorID", ParseInnerProperties=false)]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
        public Administrator Administrator
        {
            get { return this.administrator; }
            set { this.administrator = value; }
        }

        /// <summary>
        /// Derived, with no setter. Example: a CustomerProfile with FirstName Ann and an empty
        /// LastName fails the first check, so an Administrator with both names filled supplies its
        /// Name; if neither qualifies the result is string.Empty.
        /// </summary>
        [CompositeProperty(new string[] { "CustomerProfile.FirstName", "CustomerProfile.LastName", "Administrator.FirstName", "Administrator.LastName" })]
        [DisplayName("Author")]
        public string Author
        {
            get
            {
                if (this.CustomerProfile != null
                    && !string.IsNullOrEmpty(this.CustomerProfile.FirstName)
                    && !string.IsNullOrEmpty(this.CustomerProfile.LastName))
                    return this.CustomerProfile.Name;
                if (this.Administrator != null
                    && !string.IsNullOrEmpty(this.Administrator.FirstName)
                    && !string.IsNullOrEmpty(this.Administrator.LastName))
                    return this.Administrator.Name;
                return string.Empty;
            }
        }

        [Column]
        [DisplayName("Creation Date")]
        public DateTime CreationDate
        {
            get { return this.creationDate; }
            set { this.creationDate = value; }
        }

        /// <summary>
        /// Nullable, so a review can exist without a rank, and no range is enforced here.
        /// </summary>
        [Column]
        [DisplayName("Rank")]
        public int? RankValue
        {
            get { return this.rankValue; }
            set { this.rankValue = value; }
        }

        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Shows the review by its author, so a review with no qualifying author shows as an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            return Author;
        }

        #endregion
    }
}
