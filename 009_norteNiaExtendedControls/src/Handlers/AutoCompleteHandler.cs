/*
 * Serves autocomplete suggestions over HTTP. ProcessRequest reads a service key, the typed token
 * and optional session keys from the query string. It asks the application's autocomplete provider
 * for the matching service and gets items for the token plus a condition object kept in session.
 * The list can be stored in session under a key the caller supplies, and it is written to the
 * response one line per item. GetStringRepresentation turns each item into its line. Session
 * access is declared because both the condition and the stored list live there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Web;
using norteNia.Core.Ajax;
using norteNia.ExtendedControls.Inputs;

namespace norteNia.ExtendedControls.Handlers
{
	/// <summary>
	/// Autocomplete request handler.
	/// </summary>
	public class AutoCompleteHandler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
	{
		#region Public members
        #region IHttpHandler Members
        /// <summary/>
        public void ProcessRequest(HttpContext context)
        {
            // Get parameters from request 
            string serviceKey = context.Request.QueryString[AutoCompleteControl.ServiceKeyParamName];
            string token = context.Request.QueryString[AutoCompleteControl.ParamName];
            string conditionSessionKey = context.Request.QueryString[AutoCompleteControl.ConditionSessionKeyParamName];

            // Get appropriate service
            IAutoCompleteService service = null;
            // The service is looked up only when both the service key and the token are present;
            // otherwise items stays an empty list and the response body is empty.
            if (!String.IsNullOrEmpty(serviceKey) && !String.IsNullOrEmpty(token))
            {
                service = ApplicationInstance.Instance.AutoCompleteProvider.GetService(serviceKey);
            }

            // Get items list (or create a new one)
            IList items = new List<object>();

            // Build variants
            if (service != null)
            {
                // The condition is whatever object the page left in session under the key from the
                // query string; a missing entry reaches the service as null.
                object condition = context.Session[conditionSessionKey];
                items = service.GetItems(token, condition);
            }

            // Save items list to the session (if necessary)
            string itemsSessionKey = context.Request.QueryString[AutoCompleteControl.ItemsSessionKeyParamName];
            // The list is stored even when it is empty, so each request replaces whatever the
            // previous one left under the same session key.
            if (!String.IsNullOrEmpty(itemsSessionKey))
            {
                context.Session[itemsSessionKey] = items;
            }

            // Output results
            HtmlTextWriter textWriter = new HtmlTextWriter(context.Response.Output);
            string stringPropertyName = context.Request.QueryString[AutoCompleteControl.StringPropertyNameParamName];

            // Each item becomes one line ending in Environment.NewLine, which gives the client one
            // suggestion per line.
            foreach (object item in items)
            {
                // Build string
                string itemString = GetStringRepresentation(item, stringPropertyName);

                // Render the string
                textWriter.Write(itemString + Environment.NewLine);
            }
        }

        /// <summary/>
        public bool IsReusable
        {
            // The handler keeps no per-request fields, so ASP.NET may reuse one instance for many
            // requests.
            get { return true; }
        }
        #endregion
		#endregion

		#region Private members
        /// <summary>
        /// With no property name, or an item that is not an IBusinessObject, it falls back to
        /// ToString; for example, name "Title" on a business object whose Title is null yields an
        /// empty line.
        /// </summary>
        private static string GetStringRepresentation(object item, string propertyName)
        {
            if (String.IsNullOrEmpty(propertyName))
            {
                return item.ToString();
            }
            IBusinessObject businessObject = item as IBusinessObject;
            if (businessObject == null)
            {
                return item.ToString();
            }
            object property = businessObject.GetProperty(propertyName);
            if (property == null)
            {
                return string.Empty;
            }
            return property.ToString();
        }
		#endregion
	}
}
