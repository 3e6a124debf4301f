/*
 * Shared collection of PermissionType entries, created on first read under a lock. It has no
 * setter. It can answer whether a given PermissionTypes value is present.
 */
using Core.DBO.Entity.Security;
using norteNia.Core.Security;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class PermissionTypeCollection : StaticEntityCollection<PermissionType>
    {
        protected static readonly object syncRoot = new object();
        private static PermissionTypeCollection instance;

        #region Static Properties

        public static PermissionTypeCollection Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new PermissionTypeCollection();
                    }
                    return instance;
                }
            }
        }

        #endregion Static Properties

        #region Public Methods

        public bool ContainsPermissionType(PermissionTypes permissionType)
        {
            // The key is the enum's numeric value. A member whose value is 3 is checked as
            // ContainsKey(3).
            int? typeNumber = (int?)permissionType;
            return ContainsKey(typeNumber);
        }

        #endregion Public Methods
    }
}
