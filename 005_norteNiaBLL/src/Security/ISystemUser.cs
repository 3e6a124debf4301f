using System;

using norteNia.Core.Model;
using norteNia.Core.Security;

namespace norteNia.BLL.Security
{
    /// <summary>
    /// Represents administrator in the system.
    /// </summary>
    public interface ISystemUser : System.Security.Principal.IPrincipal
    {
        /// <summary>
        /// Gets user-account...
        /// </summary>
        int? AccountID { get; }

        /// <summary>
        /// Gets integer that represents account type ID.
        /// </summary>
        int? AccountTypeID { get; }

        /// <summary>
        /// Gets account login (email)
        /// </summary>
        string Login { get; }

        /// <summary>
        /// Gets hash string.
        /// </summary>
        string Hash { get; }
        
        /// <summary>
        /// Returns true if account is locked.
        /// </summary>
        bool IsLocked { get; set; }

        /// <summary>
        /// Gets and sets date of last login.
        /// </summary>
        DateTime LastLoginDate { get; set; }
    }
}
