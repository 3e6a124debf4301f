/*
 * Holds the form-field keys, cookie names and path settings that the upload handler and module
 * read through Config<ServerConstants>.Current; its attribute ties it to an XML config file.
 */
using System.Web;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Integration.SwfUpload.Config
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/SwfUpload/ServerConstants.xml")]
    public class ServerConstants : Config<ServerConstants>
    {
        /// <summary>
        /// Names the form field that carries the session key under which UploadHandler looks up the
        /// FileCollection.
        /// </summary>
        public string FileCollectionKey = "FileCollectionKey";
        public string SessionId = "sessionId";
        public string AuthenticationCookie = "authenticationCookie";
        public string FiledataKey = "Filedata";
        public string VirtualBasePath = "~/";
        public char UrlSeparator = '/';
        /// <summary>
        /// Name of the cookie that UploadModule overwrites from the posted session id field.
        /// </summary>
        public string AspSessionIdCookieName = "ASP.NET_SessionId";
    }
}
