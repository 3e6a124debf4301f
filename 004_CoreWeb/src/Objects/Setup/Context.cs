/*
 * Holds the values gathered by the setup wizard so the setup commands can read them through the
 * shared Context.Current instance: database connection, administrator account, SMTP details and
 * product images path. Current creates one instance on first read and can be replaced by
 * assignment. Both paths lock only around the static reference, so reads and writes of the
 * instance's own properties are not synchronized.
 */
namespace Core.Web.Objects.Setup
{
	public class Context
	{
		#region Fields

        private static readonly object syncRoot = new object();

        private static Context current;

        /// <summary>
        /// These backing fields start as empty strings, while the auto-properties below (the admin
        /// and SMTP values) stay null until assigned.
        /// </summary>
        private string host = string.Empty;
        private string username = string.Empty;
        private string password = string.Empty;
        private string database = string.Empty;
        private string connectionString = string.Empty;
		private string productImagesPath = string.Empty;

		#endregion

        #region Ctors

        public Context()
        {
        }

        #endregion

        #region Public properties

        public static Context Current
        {
            get
            {
                lock (syncRoot)
                {
                    if (current == null)
                    {
                        current = new Context();
                    }

                    return current;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    current = value;
                }
            }
        }

        /// <summary>
        /// Setup commands pass this value to Database.Current.Connect. Nothing in this class builds
        /// it from Host, Username, Password and Database, so it must be set on its own.
        /// </summary>
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string Database
        {
            get { return database; }
            set { database = value; }
        }

        public string AdminLogin { get; set; }

        public string AdminPassword { get; set; }

        public string AdminEmail { get; set; }

        public string AdminFirstName { get; set; }

        public string AdminLastName { get; set; }

        public string SmtpServer { get; set; }

        public string SmtpPassword { get; set; }

        public string SmtpUser { get; set; }

		public string ProductImagesPath
		{
			get { return  productImagesPath; }
			set { productImagesPath = value; }
		}		

        #endregion
    }
}
