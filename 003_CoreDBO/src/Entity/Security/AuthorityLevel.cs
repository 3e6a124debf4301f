/*
 * Maps the AuthorityLevels table to an entity with a caller-supplied key, a required name, a
 * required login page URL and an optional priority. The table is marked as not debuggable.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Security
{
    [Table("AuthorityLevels", IsDebugable = false)]
    public class AuthorityLevel : DBBusinessObject<AuthorityLevel>
    {
        public const string PAuthorityLevelID = "AuthorityLevelID";
        public const string PName = "Name";

        /// <summary>
        /// These start as empty strings rather than null, so ToString on a new object returns an
        /// empty string.
        /// </summary>
        private string name = string.Empty;
        private string loginUrl = string.Empty;

        private int? authorityLevelID;
        private int? priority;

        public AuthorityLevel()
        {

        }


        /// <summary>
        /// IsIdentity = false means the database does not generate this key, so the caller must set
        /// it, and the required validator enforces that.
        /// </summary>
        [RequiredValidator]
        [DisplayName("Authority Level ID")]
        [Column]
        [PrimaryKey(IsIdentity = false)]
        public int? AuthorityLevelID
        {
            get { return authorityLevelID; }
            set { authorityLevelID = value; }
        }

        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength=50, OrderNumber = 2)]
        [DisplayName("Authority Level Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Column]
        [DisplayName("Url of Page for Log In")]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        public string LoginUrl
        {
            get { return loginUrl; }
            set { loginUrl = value; }
        }


        [DisplayName("Priority of Authority Level")]
        [Column]
        public int? Priority
        {
            get 
            { 
                return priority;
            }
            set 
            { 
                priority = value;
            }
        }

        public override string ToString()
        {
            return Name;
        }
        
    }
}
