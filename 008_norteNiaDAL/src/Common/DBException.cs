using System;

namespace norteNia.DAL.Common
{
    /// <summary>
    /// Exception thrown on database operation errors.
    /// </summary>
    public class DBException : ApplicationException
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DBException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DBException(string message)
            : base(message)
        {
        }
        #endregion
    }
}
