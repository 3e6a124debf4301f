/*
 * Sends products to Google Base and shows the outcome as a JavaScript alert after a redirect.
 * DoAction exports the chosen products one by one and stores an alert script in session under
 * GoogleExportResult. It then sends the browser back to the same raw URL. On that next request the
 * constructor finds the script, registers it as a startup script and clears the session entry, so
 * the alert appears once.
 */
using System;
using System.Collections.Generic;
using System.Web;

using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

using Google.GData.GoogleBase;

using Core.Web.Constants;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.Actions.Products
{
	public class GoogleExportAction : CollectionAction<Product>
	{
		#region Variables

		/// <summary>
		/// Kept so DoAction can redirect once the export ends.
		/// </summary>
		private readonly IManagementController controller;

		#endregion

		#region Constructors

		public GoogleExportAction(ICollectionEditorControl<Product> productListing, IScriptManager scriptManager, IManagementController controller)
			: base(productListing, new ActionDescription(Config<ActionsUI>.Current.GoogleExportActionTitle, Config<ActionsUI>.Current.GoogleExportActionDescription, ImageCollection.GoogleExport))
		{
			this.controller = controller;

			if (HttpContext.Current.Session[Config<SessionKeys>.Current.GoogleExportResult] != null)
			{
				scriptManager.RegisterStartUpScript(Config<JSConstants>.Current.ProductGoogleExportResultScriptName, (string)HttpContext.Current.Session[Config<SessionKeys>.Current.GoogleExportResult]);
				HttpContext.Current.Session[Config<SessionKeys>.Current.GoogleExportResult] = null;
			}
		}

		#endregion

		#region Overridden Members

		public override void DoAction()
		{
			GBaseService service = GoogleExportAssistant.Instance.ConnectToGoogle();
			bool errorsExist = false;
			ICriterion condition = GetCondition();
			List<Product> products = Factory<Product>.Current.GetItems(condition);

			// Products without a GoogleBaseID are inserted and the rest are updated. Each call has
			// its own try block, so a product that fails is logged, the error flag is set, and the
			// loop goes on to the next product.
			foreach (Product product in products)
			{
				try
				{
					if (string.IsNullOrEmpty(product.GoogleBaseID))
					{
						GoogleExportAssistant.Instance.InsertToGoogleBase(product, service);
					}
					else
					{
						GoogleExportAssistant.Instance.UpdateGoogleBase(product, service);
					}
				}
				catch (Exception ex)
				{
					errorsExist = true;
					Logger.LogException(ex);
				}
			}

			if (errorsExist)
			{
				// The message is JS-escaped before it goes into the alert template, because it
				// ends up inside script text.
				HttpContext.Current.Session[Config<SessionKeys>.Current.GoogleExportResult] = string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.AlertTemplate, TextUtility.JSEscape(Config<Messages>.Current.GoogleExportErrorMessage));
			}
			else
			{
				HttpContext.Current.Session[Config<SessionKeys>.Current.GoogleExportResult] = string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.AlertTemplate, TextUtility.JSEscape(Config<Messages>.Current.GoogleExportSuccessfullMessage));
			}

			controller.GoToPage(HttpContext.Current.Request.RawUrl);
		}

		public override bool Enabled
		{
			get
			{
				// The action is available only when the site option for Google product export is
				// also on.
				return base.Enabled && SiteOptionsCollection.Instance.IsGoogleProductExportEnabled;
			}
		}

		#endregion

		#region Private Methods

		private ICriterion GetCondition()
		{
			ICriterion condition;

			// Selected IDs take priority. With nothing selected, the listing's current filter
			// condition is used, so every product matching that filter is exported.
			if (Collection.SelectedItems.Count > 0)
			{
				condition = Expression.InID<Product>("ProductID", Collection.SelectedItems.Values);
			}
			else
			{
				condition = Collection.Condition;
			}

			return condition;
		}

		#endregion
	}
}
