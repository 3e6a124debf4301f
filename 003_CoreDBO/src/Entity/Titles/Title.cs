/*
 * Lookup entity for the Titles table, with an assigned (non-identity) integer key and a Name
 * column that has no validation.
 */
using norteNia.Validation.Attributes;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;

namespace Core.DBO.Entity.Titles
{
	/// <summary>
	/// Entity object for Title.
	/// </summary>
	[Table("Titles", IsDebugable=false, EntityTitle="Title")]
	public class Title : DBBusinessObject<Title>
	{
		#region Public Constants

		public const string PTitleID = "TitleID";
		public const string PName = "Name";

		#endregion

		#region Instance Variables

		/// <summary>
		/// The key is a non-nullable int, so a new Title reads ID 0 until one is assigned.
		/// </summary>
		private int titleID;
		private string name;

		#endregion

		#region Properties

		/// <summary>
		/// The Identity of the Title.
		/// </summary>
		[DisplayName("TitleID"), Column]
		[RequiredValidator()]
		[PrimaryKey(IsIdentity = false)]
		public int TitleID
		{
			get
			{
				return this.titleID;
			}
			set
			{
				this.titleID = value;
			}
		}

		[DisplayName("Name"), Column]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		#endregion
	}
}
