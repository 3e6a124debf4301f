/*
 * A mutable pass-or-fail outcome with an optional message. Validator.Validate builds it, and
 * ObjectValidator uses a passing instance as the starting result of each property check.
 */
using norteNia.Core.Validation;

namespace norteNia.Validation 
{
    public class ValidationResult : IValidationResult
    {
        private bool isValid;
        private string errorMessage;

        /// <summary>
        /// Indicates whether validation pass successfully
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Actual error message in case validation is failed
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// ErrorMessage stays null, which is how Validator.Validate represents a success.
        /// </summary>
        public ValidationResult(bool isValid) 
        {
            this.isValid = isValid;
        }

        /// <summary>
        /// Used for failures, with the message already formatted from the validator's template.
        /// </summary>
        public ValidationResult(bool isValid, string errorMessage)
        {
            this.isValid = isValid;
            this.errorMessage = errorMessage;
        }

       
    }
}
