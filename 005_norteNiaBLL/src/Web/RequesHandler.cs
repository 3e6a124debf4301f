/*
 * Delegate for code that takes an ASP.NET HttpRequest and returns an untyped object.
 */
using System;
using System.Web;
namespace norteNia.BLL.Web
{
    public delegate System.Object RequesHandler(HttpRequest request);
}
