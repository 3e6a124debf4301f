/*
 * Records one product that a customer has put on a wish list, with a priority row, a creation date
 * and free-text comments. Its three relations (Product, Customer, Priority) are set to
 * CascadeTypes.None for both save and delete. Saving or removing a wish item therefore leaves the
 * product, the customer and the priority untouched. The Product relation is the one declared with
 * ParseInnerProperties = true. The PPrice and PTitle paths read that product's columns.
 */
using System;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using Core.DBO.Config.WishList;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.WishList
{
    [Table("WishItems", EntityTitle = "Wish Item")]
    public class WishItem : DBBusinessObject<WishItem>
    {
        #region [ Constants ]
        public const string PWishItemID = "WishItemID";
        public const string PProduct = "Product";
        public const string PProductID = "Product.ProductID";
        /// <summary>
        /// Price and title are read through the Product relation rather than stored on the item, so
        /// they follow the product's current values.
        /// </summary>
        public const string PPrice = "Product.Price";
        public const string PTitle = "Product.Title";
        public const string PCustomer = "Customer";
        public const string PCustomerID = "Customer.CustomerID";
        /// <summary>
        /// "Priority" is the relation name, not an ID path; WishListPriority rows are matched by
        /// WishListPriorityID.
        /// </summary>
        public const string PPriority = "Priority";
        public const string PCreationDate = "CreationDate";
        public const string PComments = "Comments";
        public const string PIsDebugObject = "IsDebugObject";
        #endregion

        #region [ Storage ]
        private int? wishItemID;
        private Product product;
        private Customer customer;
        private WishListPriority priority;
        /// <summary>
        /// Nullable and never set by this class, so it stays null until a caller assigns it.
        /// </summary>
        private DateTime? creationDate;
        private string comments;
        private bool isDebugObject;
        #endregion

        #region [ Properties ]
        [PrimaryKey]
        [Column]
        public int? WishItemID
        {
            get { return wishItemID; }
            set { wishItemID = value; }
        }

        /// <summary>
        /// Deleting a wish item never deletes the product, because delete cascading is switched
        /// off.
        /// </summary>
        [ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties = true)]
		[SaveAction(CascadeTypes.None)]
		[DeleteAction(CascadeTypes.None)]
		public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        [ManyToOneRelation("CustomerID", "CustomerID", "Customers", "CustomerID", ParseInnerProperties = false)]
		[SaveAction(CascadeTypes.None)]
		[DeleteAction(CascadeTypes.None)]
		public Customer Customer
        {
            get { return customer; }
            set { customer = value; }
        }

        [ManyToOneRelation("WishListPriorityID", "WishListPriorityID", "WishListPriorities", "WishListPriorityID", ParseInnerProperties = false)]
        [SaveAction(CascadeTypes.None)]
		[DeleteAction(CascadeTypes.None)]
		public WishListPriority Priority
        {
            get { return priority; }
            set { priority = value; }
		}

        [Column]
        [DisplayName("CreationDate Date")]
        public DateTime? CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        [Column]
		[DisplayName("Comments")]
		[StringMaxLengthValidator(MaxLength = 255)]
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

		[Column]
		public override bool IsDebugObject
		{
			get { return isDebugObject; }
			set { isDebugObject = value; }
		}
        #endregion

        public override IBaseEntityConfig Config
        {
            get { return Config<WishItemConfig>.Current; }
        }
    }
}
