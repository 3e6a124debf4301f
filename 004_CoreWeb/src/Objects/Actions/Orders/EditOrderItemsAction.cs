/*
 * Defines a toolbar action that opens the editor page on the tab configured for order items, with
 * a description formatted from the order currently held in the entity storage.
 */
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Orders;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Orders
{
	public class EditOrderItemsAction : GoToEditorPageAction
	{
		/// <summary>
		/// Returns null when no PaymentOrder bean is registered, rather than throwing, so the
		/// constructor can still format its description.
		/// </summary>
		protected PaymentOrder CurrentOrder
		{
			get
			{
				PaymentOrder order = null;
				IEntityBean<PaymentOrder> bean = Global.EntityStorage.GetBean<PaymentOrder>();
				if (bean != null)
				{
					order = bean.CurrentItem;
				}

				return order;
			}
		}

		public EditOrderItemsAction(IManagementController controller)
			: base(controller)
		{
			string actionTitle = Config<ActionsUI>.Current.EditOrderItemsTitle;
			string actionDescription = string.Format(Config<ActionsUI>.Current.EditOrderItemsDescription, this.CurrentOrder);

			this.ActionDescription = new ActionDescription(actionTitle, actionDescription, ImageCollection.EditRelatedItems);
		}

		protected override string ActiveTabKey
		{
			get
			{
				return Config<RedirectionParametersConfig>.Current.EditOrderItemsTabID;
			}
		}
	}
}
