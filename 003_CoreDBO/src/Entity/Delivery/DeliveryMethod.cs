using Core.DBO.Config.Delivery;
using Core.DBO.Service.Delivery;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Delivery
{
    /// <summary>
    /// In this supportive class delivery method name and its identity stored to separate it from <see cref="DeliveryCharge" />
    /// </summary>
    [Table("DeliveryMethods", IsDebugable = false, EntityTitle = "Delivery Method")]
    public class DeliveryMethod : DBBusinessObject<DeliveryMethod>
    {
        /// <summary>
        /// Delivery method identifier property name
        /// </summary>
        public const string PDeliveryMethodID = "DeliveryMethodID";

        /// <summary>
        /// The name property name
        /// </summary>
        public const string PName = "Name";

        #region Variables
        /// <summary>
        /// The key is not an identity column (IsIdentity = false), so ids are assigned explicitly;
        /// DeliveryCharge.IsDownloadable depends on id 3.
        /// </summary>
        private int? deliveryMethodID;
        private string name;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the delivery method identifier.
        /// </summary>
        /// <value>The delivery method identifier.</value>
        [Column]
        [RequiredValidator]
        [DisplayName("DeliveryMethodID")]
        [PrimaryKey(IsIdentity = false)]
        public int? DeliveryMethodID
        {
            // Must be supplied before saving, because the database does not generate it.
            get { return deliveryMethodID; }
            set { deliveryMethodID = value; }
        }

        /// <summary>
        /// Gets or sets the delivery method name.
        /// </summary>
        /// <value>The name.</value>
        [Column]
        [DisplayName("Name")]
        public string Name
        {
            // Shown in DeliveryCharge names and labels; it is not required here.
            get { return name; }
            set { name = value; }
        }

        #endregion
    }
}
