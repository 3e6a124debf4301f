using System;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Represents a result of an action
    /// </summary>
    [Serializable]
    public class ActionResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether action is success or not.
        /// </summary>
        /// <value><c>true</c> if this instance is success; otherwise, <c>false</c>.</value>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public object Data { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionResult"/> class.
        /// </summary>
        /// <param name="isSuccess">if set to <c>true</c> [is success].</param>
        /// <param name="message">The message.</param>
        public ActionResult(bool isSuccess, string message)
        {
            // Data is left null and is set separately.
            IsSuccess = isSuccess;
            Message = message;
        }
    }
}
