/*
 * Answers tree requests posted by the client tree script. Each request first registers TestService
 * under "Test", then reads serviceName and request from the posted form and looks up that service.
 * It dispatches through a table built in the constructor: "level" returns one tree level as JSON,
 * and "reorder" passes a parsed id sequence to the service and returns its result as JSON. An
 * unknown service or request name leaves the response empty.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Web.Script.Serialization;
using norteNia.Core.Ajax;
using norteNia.Controls;

namespace norteNia.ExtendedControls.Tree.Service
{
    /// <summary>
    /// AjaxTreeHander class.
    /// </summary>
    public class AjaxTreeHandler : IHttpHandler
    {
        #region Public members
        /// <summary>
        /// Service name parameter name.
        /// </summary>
        public const string ServiceNameParam = "serviceName";

        /// <summary>
        /// Test service name.
        /// </summary>
        public const string TestServiceName = "Test";

        /// <summary>
        /// ID parameter.
        /// </summary>
        public const string IdParam = "id";

        /// <summary>
        /// Request parameter.
        /// </summary>
        public const string RequestParam = "request";

        /// <summary>
        /// Sequence parameter.
        /// </summary>
        public const string SequenceParam = "sequence";

        /// <summary>
        /// Level request
        /// </summary>
        public const string LevelRequest = "level";

        /// <summary>
        /// Reorder request.
        /// </summary>
        public const string ReorderRequest = "reorder";
        #endregion

        #region Private fields
        /// <summary>
        /// Reuse is possible because the dispatch table is filled only in the constructor and only
        /// read afterwards.
        /// </summary>
        private readonly bool isReusable = true;
        /// <summary>
        /// Maps a request name to a method taking the service, request and response.
        /// </summary>
        private readonly Dictionary<string, ServiceRequestHandler> requestHandlers = new Dictionary<string, ServiceRequestHandler>();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public AjaxTreeHandler()
        {
            // Keys are the values expected in the "request" form field; the default dictionary
            // comparer makes the match case-sensitive.
            requestHandlers[LevelRequest] = LevelHandler;
            requestHandlers[ReorderRequest] = ReorderHandler;
        }
        #endregion

        #region IHttpHandler Members
        /// <summary>
        /// Process request.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Register test service
            ApplicationInstance.Instance.TreeServiceProvider.RegisterService(TestServiceName, new TestService());
            
            // Utilize
            using (Stream output = context.Response.OutputStream)
            {
                // Find service
                ITreeService service = null;
                // Parameters are read from Request.Form, so they must arrive in a posted form
                // body; query-string values are not used.
                string serviceName = context.Request.Form[ServiceNameParam];
                if (!String.IsNullOrEmpty(serviceName))
                {
                    service = ApplicationInstance.Instance.TreeServiceProvider.GetService(serviceName);
                }
                
                // Execute request
                if (service != null)
                {
                    string request = context.Request.Form[RequestParam];
                    // The ContainsKey check keeps an unknown request name from throwing; such
                    // requests simply write nothing.
                    if (!String.IsNullOrEmpty(request) && requestHandlers.ContainsKey(request))
                    {
                        requestHandlers[request](service, context.Request, context.Response);
                    }
                }

                // Flush data
                context.Response.Flush();
            }
        }

        /// <summary>
        /// Is reusable.
        /// </summary>
        public bool IsReusable
        {
            get { return isReusable; }
        }
        #endregion

        #region Private/protected members
        private static void LevelHandler(ITreeService service, HttpRequest request, HttpResponse response)
        {
            int id;
            // A missing or non-numeric id asks for the root level: "7" calls GetLevel(7), while
            // "abc" calls GetLevel(null).
            if (Int32.TryParse(request.Form[IdParam], out id))
            {
                response.Write(new JavaScriptSerializer().Serialize(service.GetLevel(id)));
            }
            else
            {
                response.Write(new JavaScriptSerializer().Serialize(service.GetLevel(null)));
            }
        }

        private static void ReorderHandler(ITreeService service, HttpRequest request, HttpResponse response)
        {
            string sequence = request.Form[SequenceParam];
            // An empty or missing sequence writes no response at all.
            if (!String.IsNullOrEmpty(sequence))
            {
                // Non-numeric parts are skipped and order is kept, so "3,x,5" becomes the list [3,
                // 5].
                string[] sequenceParts = sequence.Split(new [] { ',' });
                if (sequenceParts != null)
                {
                    List<int> reorderList = new List<int>(sequenceParts.Length);
                    foreach (string part in sequenceParts)
                    {
                        int id;
                        if (Int32.TryParse(part, out id))
                        {
                            reorderList.Add(id);
                        }
                    }
                    var result = service.Reorder(reorderList);
                    response.Write(new JavaScriptSerializer().Serialize(result));
                }
            }
        }
        #endregion
    }
}
