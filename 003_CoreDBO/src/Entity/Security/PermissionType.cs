/*
 * Maps a row of PermissionTypes that names a kind of permission with a short description; account
 * and role grants point at it through PermissionTypeID.
 */
using System;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using Core.DBO.Config.Security;

namespace Core.DBO.Entity.Security
{
    [Table("PermissionTypes", IsDebugable = false)]
    public class PermissionType : DBBusinessObject<PermissionType>
    {
        #region Constant Fields

        public const string PPermissionTypeID = "PermissionTypeID";
        public const string PName = "Name";
        public const string PDescription = "Description";


        #endregion

        #region Variables

        private int? permissionTypeID;
        private string name;
        private string description;
        #endregion

        /// <summary>
        /// Marked non-identity and required, so each permission type has to carry an ID set on the
        /// object.
        /// </summary>
        [PrimaryKey(IsIdentity = false)]
        [DisplayName("Permission Type ID")]
        [Column]
        [RequiredValidator]
        public int? PermissionTypeID
        {
            get { return permissionTypeID; }
            set { permissionTypeID = value; }
        }

        /// <summary>
        /// Name is required first (order 1), then limited to 255 characters (order 2); Description
        /// shares the length limit but may be left empty.
        /// </summary>
        [Column]
        [DisplayName("Permission Types Name")]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Column]
        [DisplayName("Permission Types Description")]
        [StringMaxLengthValidator(MaxLength = 255)]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

    }
}
