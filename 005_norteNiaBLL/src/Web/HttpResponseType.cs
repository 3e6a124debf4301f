/*
 * Selects how HttpService.ProcessRequest writes a handler's result: as text, XML, JSON or a JPEG
 * image.
 */
namespace norteNia.BLL.Web
{
    public enum HttpResponseType
    {
        PlainText,
        Xml,
        JSON,
        Image
    }
}
