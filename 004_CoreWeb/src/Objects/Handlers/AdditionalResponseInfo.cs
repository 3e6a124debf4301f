using System;

namespace Core.Web.Objects.Handlers
{
    /// <summary>
    /// Addition response info.
    /// </summary>
    public class AdditionalResponseInfo
    {
        /// <summary>
        /// Both values are set once by the constructor and have no setters, so an instance never
        /// changes after creation.
        /// </summary>
        private bool reviewSavedSuccessfully;
        private string errorMessage;

        /// <summary>
        /// Review was saved successfully?
        /// </summary>
        public Boolean ReviewSavedSuccessfully
        {
            get { return reviewSavedSuccessfully; }
        }

        /// <summary>
        /// Gets error message.
        /// </summary>
        public String ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="reviewSavedSuccessfully">Review was saved successfully?</param>
        /// <param name="errorMessage">Error message.</param>
        public AdditionalResponseInfo(bool reviewSavedSuccessfully, String errorMessage)
        {
            this.reviewSavedSuccessfully = reviewSavedSuccessfully;
            // The message is stored as given; a null or empty value is not checked or replaced.
            this.errorMessage = errorMessage;
        }
    }
}
