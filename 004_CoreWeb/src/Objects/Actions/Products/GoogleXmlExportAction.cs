/*
 * Starts a Google Base XML export of a listing's products by sending the browser to the export
 * URL. The query condition is passed in session under GoogleBaseExportCondition. The navigation
 * script is registered on the listing's update panel, so it runs after an asynchronous postback.
 */
using System.Web;

using norteNia.BLL.Actions;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Expressions;

using Core.Web.Constants;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.Actions.Products
{
	public class GoogleXmlExportAction : CollectionAction<Product>
	{
		#region Variables

		private readonly UpdatePanel productListingUpdatePanel;

		#endregion

		#region Constructors

		public GoogleXmlExportAction(ICollectionEditorControl<Product> productListing, UpdatePanel productListingUpdatePanel)
			: base(productListing, new ActionDescription(Config<ActionsUI>.Current.GoogleBaseXmlExportActionTitle, Config<ActionsUI>.Current.GoogleXmlExportActionDescription, ImageCollection.GoogleExport))
		{
			this.productListingUpdatePanel = productListingUpdatePanel;
		}

		#endregion

		#region Overridden Members

		public override void DoAction()
		{
			// When the listing has no current items nothing happens: no condition is stored and no
			// script is registered.
			if (Collection.CurrentItems.Count > 0)
			{
				ICriterion condition = GetCondition();
				HttpContext.Current.Session[Config<SessionKeys>.Current.GoogleBaseExportCondition] = condition;

				productListingUpdatePanel.RegisterStartUpScript(
					Config<JSConstants>.Current.ProductGoogleExportScriptName,
					string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.DocumentLocationPattern, UrlBuilder.GoogleBaseXmlExportUrl));
			}
		}

		public override bool Enabled
		{
			get
			{
				return base.Enabled && SiteOptionsCollection.Instance.IsGoogleProductExportEnabled;
			}
		}

		#endregion

		#region Private Members

		private ICriterion GetCondition()
		{
			ICriterion condition;

			// This is the same rule as the direct export: the selected product IDs, or the
			// listing's condition when none are selected.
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
