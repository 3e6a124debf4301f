/*
 * Maps one row of the ProductFileDownloadTokens table: a token string tied to a product file ID,
 * with an optional expiry date. Persistence goes through the service returned by Factory. Every
 * property only stores or returns its backing field; the token length rule is declared by an
 * attribute and checked by the validation framework, not by the setter.
 */
using System;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using Core.DBO.Service.Products;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Products
{
	#region ProductFileDownloadToken entity definition
	[Table("ProductFileDownloadTokens", EntityTitle="ProductFileDownloadToken")]
	public class ProductFileDownloadToken : DBBusinessObject<ProductFileDownloadToken>
	{
		#region Properites declarations
		/// <summary>
		/// Property name for building criteria on the Token column.
		/// </summary>
		public static string PToken = "Token";

		private int? productFileDownloadTokenID;
		private string token;
		private DateTime? expiryDate;
		private int? productFileID;
		private bool isDebugObject;
		#endregion

		#region Properties

		#region ProductFileDownloadTokenID
		[Column]
		[PrimaryKey]
		public int? ProductFileDownloadTokenID
		{
			get
			{
				return this.productFileDownloadTokenID;
			}
			set
			{
				this.productFileDownloadTokenID = value;
			}
		}
		#endregion

		#region Token
		/// <summary>
		/// A 5-character or 257-character token fails the range validator, but the setter itself
		/// accepts any value unchecked.
		/// </summary>
		[Column]
		[DisplayName("Hash")]
		[StringRangeLengthValidator(MinLength = 6, MaxLength = 256)]
		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}
		#endregion

		#region ExpiryDate
		/// <summary>
		/// Nullable, and nothing in this class compares it with the current time.
		/// </summary>
		[Column]
		[DisplayName("Expiry Date")]
		public DateTime? ExpiryDate
		{
			get
			{
				return this.expiryDate;
			}
			set
			{
				this.expiryDate = value;
			}
		}
		#endregion

		#region ProductFileID
		/// <summary>
		/// Stored as a plain column value, not mapped as a relation to ProductFile.
		/// </summary>
		[Column]
		[DisplayName("Order ID")]
		public int? ProductFileID
		{
			get
			{
				return this.productFileID;
			}
			set
			{
				this.productFileID = value;
			}
		}
		#endregion

		#region IsDebugObject
		/// <summary>
		/// Gets or sets a value indicating whether this instance is debug object.
		/// </summary>
		/// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
		[DisplayName("IsDebugObject"), Column]
		public override bool IsDebugObject
		{
			get { return this.isDebugObject; }
			set { this.isDebugObject = value; }
		}
		#endregion
		#endregion

		#region Service

		/// <summary>
		/// Returns the shared service instance that handles loading and saving tokens.
		/// </summary>
		public override Factory<ProductFileDownloadToken> Factory
		{
			get
			{
				return ProductFileDownloadTokenService.Instance;
			}
		}

		#endregion
	}
	#endregion
}
