using System;
using System.Collections.Generic;

namespace Core.Web.Services.DTO
{
	/// <summary>
	/// Represents the result of validation
	/// </summary>
	[Serializable]
	public class ValidationResult
	{
		/// <summary>
		/// Gets or sets the indicator specifying whether the validation successful
		/// </summary>
		public bool IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}
		/// <summary>
		/// Gets or sets the collection of errors
		/// </summary>
		public List<string> ErrorMessages
		{
			get { return errorMessages; }
			set { errorMessages = value; }
		}
		/// <summary>
		/// A parameterless instance reports success with an empty message list.
		/// </summary>
		private List<string> errorMessages = new List<string>();
		private Boolean isValid = true;

		/// <summary>
		/// Initializes new instance of <see cref="ValidationResult"/> type.
		/// </summary>
		public ValidationResult()
		{
		}

		/// <summary>
		/// Initializes new instance of <see cref="ValidationResult"/> type.
		/// </summary>
		/// <param name="isValid">Instance of <see cref="bool"/> specifying whether the validation successful</param>
		/// <param name="errorMessages">Validation error messages</param>
		public ValidationResult(bool isValid, IEnumerable<string> errorMessages)
		{
			this.IsValid = isValid;
			// Copies the messages into a new list, so later changes to the caller's sequence do
			// not show here. A null sequence makes the List constructor throw.
			this.errorMessages = new List<string>(errorMessages);
		}

		/// <summary>
		/// Initializes new instance of <see cref="ValidationResult"/> type.
		/// </summary>
		/// <param name="isValid">Instance of <see cref="bool"/> specifying whether the validation successful</param>
		/// <param name="errorMessage">Validation error message</param>
		public ValidationResult(bool isValid, string errorMessage)
		{
			this.IsValid = isValid;
			// Always a one-element list; a null message is stored as a null entry.
			errorMessages = new List<string>() { errorMessage };
		}
	}
}
