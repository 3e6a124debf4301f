using Core.DBO.Config.Customers;
using Core.DBO.Service.Customers;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;

namespace Core.DBO.Entity.Customers
{
    /// <summary>
    /// Rank is a information where customer voting about a product.
    /// </summary>
    [Table("Ranks", EntityTitle = "Rank")]
    public class Rank : DBBusinessObject<Rank>
    {
        /// <summary>
        /// Rank value property name
        /// </summary>
        public const string PRankValue = "RankValue";

        /// <summary>
        /// Product identifier property name
        /// </summary>
        public const string PProductID = "ProductID";

        /// <summary>
        /// Account identifier property name
        /// </summary>
        public const string PAccountID = "AccountID";

        #region Variables

        /// <summary>
        /// One row records one account's rating of one product; product and account are held as
        /// plain ids, not loaded objects.
        /// </summary>
        private int? rankID;
        private int rankValue;
        private int? productID;
        private int? accountID;

        private bool isDebugObject;
        
        #endregion

        #region Properties

        /// <summary>
        /// Rank primary key identifier
        /// </summary>
        /// <value>The rank identifier.</value>
        [PrimaryKey]
        [Column]
        public int? RankID
        {
            // Null until the rank is first saved.
            get { return rankID; }
            set { rankID = value; }
        }

        /// <summary>
        /// Actual rank value
        /// </summary>
        /// <value>The rank value.</value>
        [Column]
        [DisplayName("Rank")]
        public int RankValue
        {
            // Stored as given: nothing here limits the range of the rating or stops one account
            // from rating the same product twice.
            get { return rankValue; }
            set { rankValue = value; }
        }

        /// <summary>
        /// Gets or sets the associated product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        [DisplayName("Product ID")]
        [Column]
        public int? ProductID
        {
            // Identifier only; no product object is loaded for a rank.
            get { return productID; }
            set { productID = value; }
        }

        /// <summary>
        /// Gets or sets the account identifier.
        /// </summary>
        /// <value>The account identifier.</value>
        [Column]
        [DisplayName("Account ID")]
        public int? AccountID
        {
            // Identifier of the account that voted.
            get { return accountID; }
            set { accountID = value; }
        }
        #region Overrides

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
        #endregion
        #endregion

    }
}
