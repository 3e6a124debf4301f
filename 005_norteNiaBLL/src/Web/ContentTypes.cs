/*
 * MIME type strings that HttpService writes to responses; JSON and Xml each hold two
 * comma-separated types.
 */
namespace norteNia.BLL.Web
{
    public class ContentTypes
    {
        public const string PlainText = "text/plain";
        public const string JSON = "application/json, text/javascript";
        public const string Xml = "application/xml, text/xml";
        public const string JPEG = "image/jpeg";
        public const string GIF = "image/gif";
    }
}
