/*
 * One row in Sites holding a site's address, name and Domen value, flags for default site and
 * language-selector display, FTP connection settings, and the last sync time. Every property is a
 * plain column with no relations. Address and Name are required, and each string is capped at 255
 * characters by its validator. The table is marked IsDebugable = false, and the class has no
 * IsDebugObject column, unlike the kit and wish entities. Its config comes from the shared
 * SiteConfig.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Config.SiteOptions;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.SiteOptions
{
	[Table("Sites", EntityTitle = "Site",  IsDebugable = false)]
	public class Site: DBBusinessObject<Site>
	{
		#region [ Constants ]
		public const string PSiteID = "SiteID";
		public const string PAddress = "Address";
		public const string PDomen = "Domen";
		public const string PName = "Name";
		public const string PDefaultSite = "DefaultSite";
		public const string PShowInLanguageSelector = "ShowInLanguageSelector";

		public const string PFtpServer = "FtpServer";
		public const string PFtpUser = "FtpUser";
		public const string PFtpPassword = "FtpPassword";
		public const string PLastSyncDate = "LastSyncDate";
		#endregion

		#region [ Storage ]
		private int? siteID;
		private string address;
		private string domen;
		private string name;
		/// <summary>
		/// DefaultSite is a per-row flag; nothing in this class keeps it unique across sites.
		/// </summary>
		private bool defaultSite;
		private bool showInLanguageSelector;

		private string ftpServer;
		private string ftpUser;
		private string ftpPassword;
		/// <summary>
		/// Non-nullable, so a new site holds default(DateTime), DateTime.MinValue, until a sync
		/// time is assigned.
		/// </summary>
		private System.DateTime lastSyncDate;
		#endregion

		#region [ Properties ]
		[PrimaryKey, Column]
		public int? SiteID
		{
			get { return siteID; }
			set { siteID = value; }
		}

		[Column]
		[RequiredValidator]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string Address
		{
			get { return address; }
			set { address = value; }
		}

		/// <summary>
		/// Unlike Address and Name, Domen and the FTP fields are optional and carry only the length
		/// limit.
		/// </summary>
		[Column]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string Domen
		{
			get { return domen; }
			set { domen = value; }
		}

		[Column]
		[RequiredValidator]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[Column]
		public bool DefaultSite
		{
			get { return defaultSite; }
			set { defaultSite = value; }
		}

		[Column]
		public bool ShowInLanguageSelector
		{
			get { return showInLanguageSelector; }
			set { showInLanguageSelector = value; }
		}

		[Column]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string FtpServer
		{
			get { return ftpServer; }
			set { ftpServer = value; }
		}

		[Column]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string FtpUser
		{
			get { return ftpUser; }
			set { ftpUser = value; }
		}

		[Column]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string FtpPassword
		{
			get { return ftpPassword; }
			set { ftpPassword = value; }
		}

		[Column]
		[StringMaxLengthValidator(MaxLength = 255)]
		public System.DateTime LastSyncDate
		{
			get { return lastSyncDate; }
			set { lastSyncDate = value; }
		}
		#endregion

		public override IBaseEntityConfig Config
		{
			get { return Config<SiteConfig>.Current; }
		}
	}
}
