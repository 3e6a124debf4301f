using System;
using norteNia.Validation.Attributes;
using norteNia.Core.Validation.Regex;

namespace Core.Web.Services.DTO
{
	/// <summary>
	/// Represents the information about review
	/// </summary>
	[Serializable]
	public class Review
	{
		/// <summary>
		/// ReviewID and Rating are nullable. The validation attributes sit on the Rating and
		/// Content properties, not on these backing fields.
		/// </summary>
		private int? reviewID;
		private string name;
		private DateTime postedDate;
		private decimal? rating;
		private string content;
		private Boolean isAuthor;

		/// <summary>
		/// Gets or sets the review identifier
		/// </summary>
		public int? ReviewID
		{
			get { return reviewID; }
			set { reviewID = value; }
		}
		/// <summary>
		/// Gets or sets the name of reviews author
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// Gets or sets the review post date
		/// </summary>
		public DateTime PostedDate
		{
			get { return postedDate; }
			set { postedDate = value; }
		}
		/// <summary>
		/// Gets or sets the rating
		/// </summary>
		[RangeValueValidator(1, 5)]
		[RegularExpressionValidator(RegexKey=RegexTemplates.NumberWOrder)]
		public decimal? Rating
		{
			get { return rating; }
			set { rating = value; }
		}
		/// <summary>
		/// Gets or sets the review's content
		/// </summary>
		[RequiredValidator]
		[StringMaxLengthValidator(MaxLength = 1000)]
		public string Content
		{
			get { return content; }
			set { content = value; }
		}
		/// <summary>
		/// Gets or sets the indicator specifyng whether a author is a current user.
		/// </summary>
		public bool IsAuthor
		{
			get { return isAuthor; }
			set { isAuthor = value; }
		}

		/// <summary>
		/// Initializes an instance of <see cref="Review"/> type.
		/// </summary>
		public Review()
		{
		}
		
		/// <summary>
		/// Sets the fields directly, so none of the property setters run.
		/// </summary>
		public Review(int? reviewID, string name, DateTime postedDate, decimal? rating, string content, bool isAuthor)
		{				
			this.reviewID = reviewID;
			this.name = name;
			this.postedDate = postedDate;
			this.rating = rating;
			this.content = content;
			this.isAuthor = isAuthor;
		}
		
		/// <summary>
		/// Shorter form for reviews not written by the current user; isAuthor is always false.
		/// </summary>
		public Review(int? reviewID, string name, DateTime postedDate, decimal? rating, string content)
			: this(reviewID, name, postedDate, rating, content, false)
		{
		}
	}
}
