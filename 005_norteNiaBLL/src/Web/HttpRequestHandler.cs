/*
 * Pairs a request-handling delegate with the response type that HttpService uses to write its
 * result. Both values are fixed at construction and exposed read-only. HttpService looks an
 * instance up by the request parameter and invokes Handler with the current HttpRequest.
 */
namespace norteNia.BLL.Web
{
    public class HttpRequestHandler
    {
        private readonly RequesHandler handler;
        private readonly HttpResponseType responseType;

        public RequesHandler Handler
        {
            get
            {
                return handler;
            }
        }
        public HttpResponseType ResponseType
        {
            get
            {
                return responseType;
            }
        }

        public HttpRequestHandler(RequesHandler handler, HttpResponseType responseType)
        {
            this.handler = handler;
            this.responseType = responseType;
        }
    }
}
