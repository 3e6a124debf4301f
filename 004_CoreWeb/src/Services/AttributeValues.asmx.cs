/*
 * JSON endpoint that returns the child values of an attribute under a given parent value. The
 * constructor registers GetItems under the request name "GetItems" in a handler table exposed to
 * the HttpService base through the overridden Handlers property. IRequiresSessionState gives the
 * handler access to session state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;


using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.DBO.Entity.Attributes;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Web;

using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Orders;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using norteNia.BLL.Controls;

namespace Core.Web.Services
{
	public class AttributeValuesService : HttpService, IRequiresSessionState
	{
		#region Private Fields

		private const bool isReusable = true;
		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();

		#endregion

		#region Private Constants

		private const string GetItemsRequest = "GetItems";

		private const string AttributeIDParam = "attributeID";
		private const string ParentValueParam = "parentValue";

		#endregion

		#region Ctor

		public AttributeValuesService()
		{
			this.handlers[AttributeValuesService.GetItemsRequest] = new HttpRequestHandler(GetItems, norteNia.BLL.Web.HttpResponseType.JSON);
		}

		#endregion

		#region Public Properties

		public override Dictionary<string, HttpRequestHandler> Handlers
		{
			get { return this.handlers; }
		}

		public override bool IsReusable
		{
			get
			{
				return isReusable;
			}
		}

		#endregion

		#region Handlers

		/// <summary>
		/// Needs both IDs; if either comes back null, the response is an empty array. Each pair
		/// holds the value ID as a string and the value text, sorted by text ascending.
		/// </summary>
		private object GetItems(HttpRequest request)
		{
			int? attributeID = GetRequestIntParam(request, AttributeIDParam);
			int? parentValueID = GetRequestIntParam(request, ParentValueParam);
			List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

			if (attributeID.HasValue && parentValueID.HasValue)
			{
				ICriterion criterion = Expression.And(Expression.Equal("AttributeID", attributeID), Expression.Equal("ParentValue.AttributeValueID", parentValueID));
				IOrderExpression order = Order.Asc("Value");
				List<AttributeValue> items = Factory<AttributeValue>.Current.GetItems(criterion, order);
				foreach (var item in items)
				{
					result.Add(new KeyValuePair<string, string>(item.AttributeValueID.ToString(), item.Value));
				}
				// The list just fetched for this attribute replaces any earlier one in
				// AttributeValuesStorage, keyed by attribute ID.
				AttributeValuesStorage.Instance.DynamicValues[attributeID.Value] = items;
			}

			return result.ToArray();
		} 

		#endregion


	}
}
