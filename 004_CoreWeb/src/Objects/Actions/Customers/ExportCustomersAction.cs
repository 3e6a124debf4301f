/*
 * Starts a customer export from a customer listing. It stores the export filter in session and
 * registers a startup script that sends the browser to the export URL. The filter matches the
 * selected customers by ID when any are selected; otherwise it is the listing's own condition. The
 * action is enabled only when the base allows it and the customer-export site option is on.
 */
using System.Web;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using norteNia.Controls;
using Core.DBO.Static;
using norteNia.BLL.Controls;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.Actions.Customers
{
	public class ExportCustomersAction : CollectionAction<Customer>
	{
		private readonly IScriptManager customerScriptManager;
		public ExportCustomersAction(ICollectionEditorControl<Customer> customerListing, IScriptManager customerScriptManager) :
			base(customerListing)
		{
			this.customerScriptManager = customerScriptManager;
			ActionDescription = new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.ExportCustomersActionTitle);
			ActionDescription.EnabledTooltip = Config<ActionsUI>.Current.ExportCustomersActionDescription;
			ActionDescription.DisabledTooltip = Config<ActionsUI>.Current.ExportCustomersDisabledActionDescription;
			ActionDescription.EnabledImage = ImageCollection.ExportCustomers;
			ActionDescription.DisabledImage = ImageCollection.ExportCustomersDisabled;
		}
		public override bool Enabled
		{
			get
			{
				return base.Enabled && SiteOptionsCollection.Instance.CheckOption(Core.DBO.Static.SiteOptions.CustomerExportEnabled);
			}
		}
		public override void DoAction()
		{
			// Nothing happens when the listing currently shows no items.
			if(Collection.CurrentItems.Count > 0)
			{
				ICriterion condition = GetCondition();
				string script = string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.DocumentLocationPattern,UrlBuilder.CustomerExportUrl);
				// The filter is kept in session rather than in the URL, and the script registered
				// next makes the browser request the export URL afterwards.
				HttpContext.Current.Session[Config<Core.Web.Constants.SessionKeys>.Current.ExportCustomerCondition] = condition;
				customerScriptManager.RegisterStartUpScript(Config<Core.Web.Constants.JSConstants>.Current.ExportScriptName, script);
			}
		}
		private ICriterion GetCondition()
		{
			ICriterion condition;
			if(Collection.SelectedItems.Count > 0)
			{
				// The selected values become an ID-in condition on CustomerID; for example, three
				// selected customers give a condition matching exactly those three IDs.
				condition = Expression.InID<Customer>("CustomerID", Collection.SelectedItems.Values);
			}
			else
			{
				condition = Collection.Condition;
			}
			return condition;
		}
	}
}
