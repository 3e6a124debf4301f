/*
 * Declares one operation that takes HTML text and an optimize flag and returns a string.
 */
namespace norteNia.BLL.Web
{
    public interface IHtmlPreprocessor
    {
        string MakeHtmlValid(string html, bool optimize);
    }
}
