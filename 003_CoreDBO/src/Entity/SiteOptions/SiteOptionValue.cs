/*
 * Holds one selectable value for site options, keyed by a plain int ID that is assigned rather
 * than generated (IsIdentity = false). A SiteOption points at one of these rows, and
 * SiteOption.EqualTo compares this ID with an enumeration member.
 */
using norteNia.Validation.Attributes;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;

namespace Core.DBO.Entity.SiteOptions
{
	/// <summary>
	/// Entity object for SiteOptionValue.
	/// </summary>
	[Table("SiteOptionValues", IsDebugable = false)]
	public class SiteOptionValue : DBBusinessObject<SiteOptionValue>
	{
		#region Public Constants

		public const string PSiteOptionValueID = "SiteOptionValueID";
		public const string PValue = "Value";

		#endregion

		#region Instance Variables

		/// <summary>
		/// The key is a non-nullable int, so an unset value reads as 0 rather than null.
		/// </summary>
		private int siteOptionValueID;
		private string value;

		#endregion

		#region Properties

		/// <summary>
		/// The Identity of the SiteOptionValue.
		/// </summary>
		[DisplayName("SiteOptionValueID"), Column]
		[RequiredValidator()]
		[PrimaryKey(IsIdentity = false)]
		public int SiteOptionValueID
		{
			get
			{
				return this.siteOptionValueID;
			}
			set
			{
				this.siteOptionValueID = value;
			}
		}

		[DisplayName("Value"), Column]
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		#endregion
	}
}
