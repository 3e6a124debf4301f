namespace norteNia.BLL.Utilities.Email
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// A class to interface withthe wininet.dll library for simple
    /// FTP uploads
    /// </summary>
    public class FtpClient
    {
        /// <summary>
        /// Uploads files over FTP through WinInet; each call opens and closes its own connection.
        /// </summary>
        private const string anonymousUser = "anonymous";
        private const string anonymousPassword = "test@test.com";
        public const string AgentString = "eCommerceAttachmentsUploader";
        /// <summary>
        /// Error codes in this range come from WinInet and are read through
        /// InternetGetLastResponseInfo.
        /// </summary>
        public const int WinInetFunctionsMinValue = 12001;
        public const int WinInetFunctionsMaxValue = 12156;

        private readonly string server, username, password; /* Specify access details */
        private readonly int port;
        /// <summary>
        /// Both handles are zero while no connection is open.
        /// </summary>
        private IntPtr hInternet, hConnection; /* Internet handles */

        /// <summary>
        /// Win32 API to interface with wininet, extern declarations
        /// </summary>		
        [DllImport("wininet.dll", SetLastError = true)]
        protected static extern IntPtr InternetOpen(string agentString, uint openType, string proxyName, string proxyBypass,
            uint flags);

        [DllImport("wininet.dll", SetLastError = true)]
        protected static extern IntPtr InternetConnect(IntPtr hInternet, string aServer, Int32 aPort, string aUsername,
            string aPassword, UInt32 aService, uint flags, IntPtr context);

        [DllImport("wininet.dll", SetLastError = true)]
        protected static extern bool FtpPutFile(IntPtr hConnection, String localFile, String remoteFile, uint flags,
            IntPtr context);

        [DllImport("wininet.dll", SetLastError = true)]
        protected static extern bool InternetCloseHandle(IntPtr aHandle);

        [DllImport("kernel32.dll")]
        protected static extern int GetLastError();

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int FormatMessage(int dwFlags, string lpSource, int dwMessageId, int dwLanguageId,
            StringBuilder lpBuffer, int nSize, string[] Arguments);

        [DllImport("wininet.dll")]
        protected static extern bool InternetGetLastResponseInfo(ref int errorCode, StringBuilder messageBuilder, ref int builderSize);

        /// <summary>
        /// Constructor, initializes connection & credentials
        /// </summary>
        /// <param name="aServer">FTP Server</param>
        /// <param name="aUsername">FTP Username</param>
        /// <param name="aPassword">FTP password</param>
        /// <param name="aPort">FTP port</param>		
        public FtpClient(string aServer, string aUsername, string aPassword, int aPort)
        {
            server = aServer;
            username = aUsername;
            password = aPassword;
            port = aPort;

            hInternet = IntPtr.Zero;
            hConnection = IntPtr.Zero;
        }

        /// <summary>
        /// Connects anonymously on port 21.
        /// </summary>
        public FtpClient(string aServer) : this(aServer, anonymousUser, anonymousPassword, 21)
        {
        }

        /// <summary>
        /// Sever name
        /// </summary>
        public string Server
        {
            get { return server; }
        }

        /// <summary>
        /// Username
        /// </summary>
        public string Username
        {
            get { return username; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return password; }
        }

        /// <summary>
        /// Port
        /// </summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>
        /// Uploads file to server
        /// </summary>
        /// <param name="localFile">Local full path</param>
        /// <param name="remoteFile">Remote file name</param>
        public void PutFile(string localFile, string remoteFile)
        {
            try
            {
                // The finally block closes the handles even if the connection or upload throws.
                Connected = true; /* Open Connection */
                
                PutFileImpl(localFile, remoteFile);
            }
            finally
            {
                Connected = false; /* Close Connection */
            }
        }

        /// <summary>
        /// Uploads file to server
        /// </summary>
        /// <param name="localFile">Local full path</param>
        public void PutFile(string localFile)
        {
            PutMultipleFiles(new[] { localFile });
        }

        /// <summary>
        /// Uploads multiple files to server with the same name as the local name
        /// </summary>
        /// <param name="localFiles">Local files</param>
        public void PutMultipleFiles(params string[] localFiles)
        {
            try
            {
                Connected = true; /* Open Connection */
                foreach (var file in localFiles)
                {
                    var fi = new FileInfo(file);
                    // The remote name is the file name alone, without its folder.
                    PutFileImpl(file, fi.Name);
                }
            }
            finally
            {
                Connected = false; /* Close Connection */
            }
        }

        /// <summary>
        /// Manages FTP connection state
        /// </summary>
        protected bool Connected
        {
            set
            {
                if (value) /* Opens connection */
                {
                    // Open type 1 asks WinInet to connect directly, with no proxy.
                    hInternet = InternetOpen(AgentString, 1, null, null, 0);
                    if (hInternet == IntPtr.Zero)
                    {
                        // This throws, so the connect below never runs with a zero handle.
                        HandleWinInetError("Failed to initialize WinInet library");
                    }
                    // Service 1 selects FTP.
                    hConnection = InternetConnect(hInternet, server, port, username, password, 1, 0, IntPtr.Zero);
                    if (hConnection == IntPtr.Zero)
                    {
                        HandleWinInetError("Failed to connect to " + server);
                        return;
                    }
                }
                else /* Close connection */
                {
                    // Each handle is closed only when open, and both are reset, so closing twice
                    // does nothing.
                    if (hConnection != IntPtr.Zero)
                    {
                        InternetCloseHandle(hConnection);
                    }
                    if (hInternet != IntPtr.Zero)
                    {
                        InternetCloseHandle(hInternet);
                    }
                    hInternet = IntPtr.Zero;
                    hConnection = IntPtr.Zero;
                }
            }
            get { return Connection != IntPtr.Zero; }
        }

        /// <summary>
        /// Gets connection pointer
        /// </summary>
        protected IntPtr Connection
        {
            get { return hConnection; }
        }

        /// <summary>
        /// Determines if error code is from winInet module
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <returns>True if error code is from winInet module.</returns>
        public static bool IsWininetError(int errorCode)
        {
            return errorCode >= WinInetFunctionsMinValue && errorCode <= WinInetFunctionsMaxValue;
        }

        /// <summary>
        /// Throws an exception with the specified message.
        /// </summary>
        /// <param name="message">Message</param>
        protected void HandleWinInetError(string message)
        {
            throw new ApplicationException(message);
        }

        protected void PutFileImpl(string localFile, string remoteFile)
        {
            const uint FTP_TRANSFER_TYPE_BINARY = 0x00000002;

            if (!FtpPutFile(hConnection, localFile, remoteFile, FTP_TRANSFER_TYPE_BINARY, IntPtr.Zero))
            {
                // Uses kernel32 GetLastError instead of the error the marshaller saved, so the
                // code may not be the one FtpPutFile set.
                var error = GetLastError();
                HandleWinInetError(string.Format("FtpPutFile failed (ErrorCode - {0}, ErrorMessage - {1}).", error, GetErrorMessage(error)));
            }
        }

        /// <summary>
        /// Gets WinInet error message.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <returns>Error message.</returns>
        protected static string GetErrorMessage(int errorCode)
        {
            const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

            // The buffer holds 255 characters; longer messages are cut to fit.
            StringBuilder messageBuilder = new StringBuilder(255);

            bool success = true;
            // System codes are formatted by Windows; WinInet codes come from the server's last
            // response.
            if (!IsWininetError(errorCode))
            {
                const int flags = FORMAT_MESSAGE_FROM_SYSTEM;
                FormatMessage(flags, null, errorCode, 0, messageBuilder, messageBuilder.Capacity, null);
            }
            else
            {
                int builderSize = messageBuilder.Capacity;
                success = InternetGetLastResponseInfo(ref errorCode, messageBuilder, ref builderSize);
            }
            if (success)
            {
                return messageBuilder.ToString();
            }

            return "Unknown error.";
        }
    }
}
