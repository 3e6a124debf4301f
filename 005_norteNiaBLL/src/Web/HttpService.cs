/*
 * Base HTTP handler that dispatches each request to one of a named set of handlers and writes the
 * result in the format that handler declares. ProcessRequest stores the current user and reads the
 * handler name from the request parameter, through RequestParamParser on GET and from form fields
 * otherwise. It then invokes the delegate, optionally disables caching, and writes the result as
 * plain text, JSON, XML or a JPEG image. An unknown name gets 404, an UnauthorizedAccessException
 * gets 403 and any other exception gets 500, each with a plain-text message. Subclasses supply
 * Handlers and IsReusable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Serialization;

using norteNia.BLL.Security;
using norteNia.BLL.Utilities;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.Core.Logging;

namespace norteNia.BLL.Web
{
    public abstract class HttpService : IHttpHandler
    {
        #region Constants

        /// <summary>
        /// Server variable holding the client's address, read by GetIP.
        /// </summary>
        public const string RemoteAddressServerVariable = "REMOTE_ADDR";
        public const string GetRequest = "GET";
        public const string PostRequest = "POST";
        public const string RequestUrlParam = "request";
        /// <summary>
        /// Sent with status 404 when the request names no known handler.
        /// </summary>
        private const string invalidRequestParametersErrorMessage = "Incorrect request parameters.";
        /// <summary>
        /// Sent with status 403 when a handler or writer throws UnauthorizedAccessException.
        /// </summary>
        private const string unauthorizedAccessErrorMessage = "You does not have right to access requested resource.";
        /// <summary>
        /// Sent with status 500 for any other exception, so exception details stay out of the
        /// response body.
        /// </summary>
        private const string serverErrorMessage = "Some errors was occured. Please try again later.";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Resolved from the IoC container once per handler instance, when the field initializer
        /// runs at construction.
        /// </summary>
        private readonly IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();

        /// <summary>
        /// Gets the serializer.
        /// </summary>
        /// <value>The serializer.</value>
        private static readonly JavaScriptSerializer serializer = new JavaScriptSerializer();


        /// <summary>
        /// The current user
        /// </summary>
        private ISystemUser currentUser;

        /// <summary>
        /// Gets a value indicating whether [cache is available].
        /// </summary>
        private bool cacheAvailable;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Maps the request parameter value to its handler; lookups follow the dictionary's own
        /// comparer, which is case-sensitive by default.
        /// </summary>
        public abstract Dictionary<string, HttpRequestHandler> Handlers { get; }

        /// <summary>
        /// IHttpHandler member telling ASP.NET whether an instance may serve later requests;
        /// currentUser is reassigned at the start of every ProcessRequest.
        /// </summary>
        public abstract bool IsReusable { get; }

        /// <summary>
        /// Holds the user taken from SecurityController at the start of the latest ProcessRequest;
        /// it is null before the first request.
        /// </summary>
        public virtual ISystemUser CurrentUser
        {
            get
            {
                return currentUser;
            }
        }

        /// <summary>
        /// When false, which is the field's default, ProcessRequest adds headers that make clients
        /// and proxies refetch the response every time.
        /// </summary>
        public virtual bool CacheAvailable
        {
            get { return cacheAvailable; }
            set { cacheAvailable = value; }
        }

        public IObjectFormatter FormatProvider
        {
            get
            {
                return formatProvider;
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// For a GET with request=list, where Handlers maps "list" to a JSON handler, the
        /// delegate's result is serialized with JavaScriptSerializer under status 200. If the
        /// parameter is missing or not a key, the reply is 404 with the invalid-parameters message.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Captured before dispatch, so handlers can read CurrentUser while they run.
            currentUser = SecurityController.CurrentUser;

            // Runs outside the try below, so an exception here is not turned into a 500 message.
            // On POST, a missing form field gives null.
            string request = GetRequestStringParam(context.Request, RequestUrlParam);

            // The empty check runs first so that null is never passed to ContainsKey, which would
            // throw ArgumentNullException.
            if (!string.IsNullOrEmpty(request) && Handlers.ContainsKey(request))
            {
                // The try covers both the handler call and the writing below, so a serialization
                // failure is also answered through the catch clauses.
                try
                {
                    HttpRequestHandler requestHandler = Handlers[request];

                    object responseContent = requestHandler.Handler.Invoke(context.Request);

                    // Cache headers are set before any body is written. An expiry ten years back,
                    // together with NoCache and revalidation on all caches, keeps each response
                    // from being reused, and the response also varies by Accept-Encoding.
                    if (!cacheAvailable)
                    {
                        context.Response.Cache.VaryByHeaders["Accept-Encoding"] = true;
                        context.Response.Cache.SetExpires(DateTime.Now.AddYears(-10));
                        context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        context.Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                        context.Response.Cache.SetLastModified(DateTime.Now);
                    }

                    // Dispatches on the declared response type, not on the runtime type of the
                    // result.
                    switch (requestHandler.ResponseType)
                    {
                        // A null result gives an empty 200 body here, because ReturnPlainText
                        // skips writing null.
                        case HttpResponseType.PlainText:
                            ReturnPlainText(context.Response, HttpStatusCode.OK, responseContent);
                            break;
                        // A null result is serialized by JavaScriptSerializer as the text null.
                        case HttpResponseType.JSON:
                            ReturnJSON(context.Response, HttpStatusCode.OK, responseContent);
                            break;
                        // ReturnXml calls GetType on the result, so a null result ends up in the
                        // 500 path.
                        case HttpResponseType.Xml:
                            ReturnXml(context.Response, HttpStatusCode.OK, responseContent);
                            break;
                        // A result that is not a Bitmap gets a 404 with an empty body.
                        case HttpResponseType.Image:
                            ReturnImage(context.Response, HttpStatusCode.OK, responseContent);
                            break;
                        // Reached only for a value outside the four named members, such as
                        // (HttpResponseType)7. ToString on a null result throws here, and that
                        // exception goes to the general catch.
                        default:
                            ReturnPlainText(context.Response, HttpStatusCode.OK, responseContent.ToString());
                            break;
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // This clause is listed before the Exception clause because C# requires the
                    // more specific catch to come first. The exception is logged before the 403
                    // reply.
                    Logger.LogException(ex);

                    ReturnPlainText(context.Response, HttpStatusCode.Forbidden, unauthorizedAccessErrorMessage);
                }
                catch (Exception ex)
                {
                    // Any other failure, including errors while serializing, is logged and
                    // answered with 500 and the generic message.
                    Logger.LogException(ex);

                    ReturnPlainText(context.Response, HttpStatusCode.InternalServerError, serverErrorMessage);
                }
            }
            else
            {
                // A missing, empty or unknown handler name is answered with 404, without logging.
                ReturnPlainText(context.Response, HttpStatusCode.NotFound, invalidRequestParametersErrorMessage);
            }
        }

        #endregion Public methods

        #region Methods

        /// <summary>
        /// Static, so it reads the address from HttpContext.Current rather than from a passed
        /// request; the result is null when the server variable is absent.
        /// </summary>
        protected static string GetIP()
        {
            return HttpContext.Current.Request.ServerVariables[RemoteAddressServerVariable];
        }

        /// <summary>
        /// The comparison with "GET" is exact and case-sensitive. A GET reads the value through
        /// RequestParamParser with an empty-string default. Any other method, POST included, reads
        /// Request.Form, which returns null when the field is absent.
        /// </summary>
        protected static string GetRequestStringParam(HttpRequest request, string paramName)
        {
            string result;
            if (GetRequest.Equals(request.RequestType))
            {
                result = RequestParamParser.InGet(paramName, string.Empty);
            }
            else
            {
                result = request.Form[paramName];
            }

            return result;
        }

        /// <summary>
        /// Falls back to defaultValue when the value is missing or not an int: "42" gives 42, while
        /// "abc", "" and null all give defaultValue because int.TryParse fails on each of them.
        /// </summary>
        protected int GetRequestIntParam(HttpRequest request, string paramName, int defaultValue)
        {
            string valueString = GetRequestStringParam(request, paramName);
            int value;
            if (!int.TryParse(valueString, out value))
            {
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Same parsing, but a missing or unparsable value yields null instead of a default: "7"
        /// gives 7 and "7.5" gives null.
        /// </summary>
        protected int? GetRequestIntParam(HttpRequest request, string paramName)
        {
            string valueString = GetRequestStringParam(request, paramName);

            int? result = null;

            int value;
            if (int.TryParse(valueString, out value))
            {
                result = value;
            }

            return result;
        }

        /// <summary>
        /// Processes the error request.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="status">The status.</param>
        /// <param name="message">The message.</param>
        private void ReturnPlainText(HttpResponse response, HttpStatusCode status, object message)
        {
            // Status and content type are set before the writer opens, so they apply even when the
            // body stays empty.
            response.StatusCode = (int)status;
            response.ContentType = ContentTypes.PlainText;
            // Disposing the StreamWriter flushes the text and also closes the response output
            // stream, so nothing more can be written to the response afterwards.
            using (StreamWriter writer = new StreamWriter(response.OutputStream))
            {
                // A null message leaves the body empty, but the status and content type are still
                // sent.
                if (message != null)
                {
                    writer.Write(message);
                }
            }
        }

        private void ReturnJSON(HttpResponse response, HttpStatusCode status, object item)
        {
            // The status is set before the serialized text is written; the content type is left as
            // the response already has it.
            response.StatusCode = (int)status;
            using (StreamWriter writer = new StreamWriter(response.OutputStream))
            {
                writer.Write(serializer.Serialize(item));
            }
        }

        private void ReturnXml(HttpResponse response, HttpStatusCode status, object item)
        {
            // A serializer is built per call from the runtime type, so the XML root follows the
            // actual object. A null item throws here, before any status is set.
            XmlSerializer serializer = new XmlSerializer(item.GetType());
            response.StatusCode = (int)status;
            response.ContentType = ContentTypes.Xml;
            // Disposing the XmlWriter flushes the XML into the output stream.
            using (XmlWriter writer = XmlWriter.Create(response.OutputStream))
            {
                serializer.Serialize(writer, item);
            }
        }

        private void ReturnImage(HttpResponse response, HttpStatusCode status, object item)
        {
            // Only a System.Drawing.Bitmap result is rendered; a result of any other type, or
            // null, takes the 404 branch.
            System.Drawing.Bitmap image = item as System.Drawing.Bitmap;

            // The using block closes the output stream in both branches.
            using (Stream stream = response.OutputStream)
            {
                if (image != null)
                {
                    response.StatusCode = (int)status;
                    response.ContentType = ContentTypes.JPEG;
                    // Always encoded as JPEG, whatever the bitmap's source, to match the
                    // image/jpeg content type set just above.
                    image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else
                {
                    // This branch sets only the status and writes no body.
                    response.StatusCode = 404;
                }
            }
        }

        #endregion Methods
    }
}
