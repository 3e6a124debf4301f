/*
 * Lookup row that names a wish-list priority level, which WishItem references through its Priority
 * relation. The key is not an identity column, and Name is required with a limit of 255
 * characters.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Config.WishList;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.WishList
{
    [Table("WishListPriorities", EntityTitle = "Wish List Priority", IsDebugable = false)]
    public class WishListPriority : DBBusinessObject<WishListPriority>
    {
        #region [ Constants ]
        public const string PWishListPriorityID = "WishListPriorityID";
        public const string PName = "Name";
        #endregion

        #region [ Storage ]
        private int? wishListPriorityID;
        private string name;
        #endregion

        #region [ Properties ]
        /// <summary>
        /// With IsIdentity = false, the key is not marked for database generation, so a new
        /// priority needs its ID set before it is saved.
        /// </summary>
        [PrimaryKey(IsIdentity = false)]
        [Column]
        public int? WishListPriorityID
        {
            get { return wishListPriorityID; }
            set { wishListPriorityID = value; }
        }

		[Column]
		[RequiredValidator]
		[StringMaxLengthValidator(MaxLength = 255)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion
    }
}
