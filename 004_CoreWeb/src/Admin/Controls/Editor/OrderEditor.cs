/*
 * Admin editor for a single payment order, built on BeanEditorControl<PaymentOrder>. On init it
 * binds the status and delivery-charge lists and fills a new order from the customer held in
 * session, redirecting to the order client listing when there is none. It also disables every
 * input of an order that is already completed. Around a save, the saving handler records whether
 * the order was new or completed and its posted date. SetExtendedValues fills defaults, the posted
 * date and the grand total. The saved handler then runs dispatch, cancel or unconfirm steps, logs
 * a creation or an update, and opens the viewer once the order is completed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Core.Web.Admin.Controls.Editor {
	using Core.BLL.Logging;
	using Core.DBO.Entity.Customers;
	using Core.DBO.Entity.Delivery;
	using Core.DBO.Entity.Orders;
	using Core.DBO.Entity.Products;
	using Core.DBO.Entity.Regions;
	using Core.DBO.Service.Delivery;
	using Core.DBO.Static;
	using Core.Web.Constants;
	using Core.Web.Objects.Actions;
	using Core.Web.Objects.Actions.Orders;
	using Core.Web.Objects.Controls;
	using Core.Web.Objects.Shopping;
	using norteNia.BLL.Web;
	using norteNia.Controls.Utilities;
	using norteNia.Core.Config;
	using norteNia.Core.Config.Constants;
	using norteNia.Core.EventArguments;
	using norteNia.Core.Utilities;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Common;
	using norteNia.Validation.Validators;
	using norteNia.ExtendedControls.Inputs;


	public class OrderEditor : BeanEditorControl<PaymentOrder> {
		#region fields
		/// <summary>
		/// Whether order was new or not before saving
		/// </summary>
		private bool isEntityNewBeforeSave;
		/// <summary>
		/// Whether order was completed or not before saving
		/// </summary>
		private bool isEntityCompletedBeforeSave;

		/// <summary>
		/// Order's posted date before saving
		/// </summary>
		private DateTime? postedDateBeforeSave;

		protected norteNia.Controls.CollapsableBox Messages;
		protected FieldView OrderIDFieldView;
		protected TextBox OrderIDField;
		protected FieldView PostedDateFieldView;
		protected DateTextBox PostedDateField;
		protected FieldView EmailFieldView;
		protected TextBox EmailField;
		protected FieldView OrderStatusFieldView;
		protected DropDownList StatusField;
		protected norteNia.Controls.CollapsableBox CustomerInfoBox;
		protected FieldView CustomerFirstNameFieldView;
		protected TextBox CustomerFirstNameField;
		protected FieldView CustomerLastNameFieldView;
		protected TextBox CustomerLastNameField;
		protected FieldView DeliveryAddress1FieldView;
		protected TextBox DeliveryAddress1Field;
		protected FieldView DeliveryAddress2FieldView;
		protected TextBox DeliveryAddress2Field;
		protected FieldView DeliveryTownFieldView;
		protected TextBox DeliveryTownField;
		protected FieldView DeliveryPostcodeFieldView;
		protected TextBox DeliveryPostcodeField;
		protected FieldView CustomerPhoneFieldView;
		protected TextBox CustomerPhoneField;
		protected FieldView CustomerMobileFieldView;
		protected TextBox CustomerMobileField;
		protected FieldView CustomerFaxFieldView;
		protected TextBox CustomerFaxField;
		protected norteNia.Controls.CollapsableBox TotlaInfoBox;
		protected FieldView DeliveryChargeFieldView;
		protected DropDownList DeliveryChargeField;
		protected FieldView TotalFieldView;
		protected TextBox TotalField;
		protected FieldView DiscountFieldView;
		protected TextBox DiscountField;
		protected FieldView GiftVouchersAmountFieldView;
		protected TextBox GiftVouchersAmountField;
		protected FieldView VATFieldView;
		protected TextBox VATField;
		protected FieldView DeliveryChargeAmountFieldView;
		protected TextBox DeliveryChargeAmountField;
		protected FieldView GrandTotalFieldView;
		protected TextBox GrandTotalField;
		#endregion


		#region overrides
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);

			StatusField.Factory = Factory<PaymentOrderStatus>.Current;
			DeliveryChargeField.Factory = Factory<DeliveryCharge>.Current;
			// Restricts the delivery-charge choices to those matching the condition built by
			// DeliveryChargeService.
			DeliveryChargeField.Condition = DeliveryChargeService.Instance.GetInventoryDeliveryChargeCondition();

			if (Entity != null) {
				if (Entity.IsNew) {
					// The customer is chosen on another page and stored in session under the
					// configured key; a new order cannot be built without one.
					var customer = Session[Config<SessionKeys>.Current.SelectedCustomer] as Customer;

					if (customer == null) {
						var urlFactory = Global.AdminUrlFactory.CreateBuilder();
						// Response.Redirect with only a URL ends the current response, so the new
						// order is never bound without a customer.
						Response.Redirect(urlFactory.GetClientListingUrl(typeof (PaymentOrder), null));
					}
					else {
						// A new order takes both its profile and its email from the chosen
						// customer.
						Entity.CustomerProfile = customer.CustomerProfile;
						Entity.Email = customer.Account.Email;
					}
				}
				else if (Entity.IsCompleted) {
					//if order was completed, disable all editors
					foreach (var editor in PageManager.GetControls<IExtendedInput>(this)) {
						// Every IExtendedInput found under this editor is disabled, so a completed
						// order shows read-only.
						editor.Enabled = false;
					}
				}
			}

			// Subscribed in OnInit so that every save made during this request runs both handlers.
			EntitySaved += OrderEditor_EntitySaveComplete;
			EntitySaving += OrderEditor_EntitySaving;
		}

		/// <summary>
		/// The order reads its delivery address without the address's own relations, so the
		/// address is read again whole for its town.
		/// </summary>
		protected override void InitializeEntity(PaymentOrder inputEntity) {
			base.InitializeEntity(inputEntity);

			if (inputEntity != null && inputEntity.DeliveryAddress != null) {
				inputEntity.DeliveryAddress = Factory<Address>.Current.GetByID(inputEntity.DeliveryAddress.AddressID);
			}
		}

		public override void DataBind() {
			base.DataBind();

			// Runs on the first load or on a forced rebind; an ordinary postback keeps the field
			// state it already has.
			if(!(IsPostBack && !IsForceDataBind)) {
				UpdateFieldsAccessibility();
			}
		}

		private void OrderEditor_EntitySaving(object sender, EventArgs<PaymentOrder> e) {
			// The pre-save state is kept because the saved handler must tell a creation from an
			// update and an order that just became completed from one that already was.
			isEntityNewBeforeSave = Entity.IsNew;
			isEntityCompletedBeforeSave = Entity.IsCompleted;
			postedDateBeforeSave = Entity.PostedDate;
		}
		
		private void OrderEditor_EntitySaveComplete(object sender, EventArgs<PaymentOrder> e) {
			if(Entity == null) {
				return;
			}

			UpdateFieldsAccessibility();

			// The dispatch steps run only for an order that was not completed before this save, so
			// saving a completed order again does not repeat them; the null check guards the
			// status ID read below.
			if(!isEntityCompletedBeforeSave && Entity.PaymentOrderStatus != null) {
				IOrderDispatcher orderDispatcher = new OrderDispatcher();

				if (Entity.IsDispatched) {
					orderDispatcher.DispatchOrder(Entity);
				}

				if (Entity.IsCanceled) {
					orderDispatcher.CancelOrder(Entity);
				}

				// A not-confirmed status has no flag on the order, so it is matched by its status
				// ID.
				if (Entity.PaymentOrderStatus.PaymentOrderStatusID == (int)PaymentOrderStatuses.NotConfirmed) {
					orderDispatcher.UnconfirmOrder(Entity);
				}
			}
			
			var type = isEntityNewBeforeSave ? ModificationTypes.Creation : ModificationTypes.Update;
			EntityLogger.Notify(Entity, type);

			if (Entity.IsCompleted) {
				var urlFactory = Global.AdminUrlFactory.CreateBuilder();
				// The order has just been saved, so its ID is expected to have a value here.
				Response.Redirect(urlFactory.GetClientViewerUrl(typeof (PaymentOrder), Entity.PaymentOrderID.Value, null));
			}
		}

		protected override void SetExtendedValues() {
			if (Entity.IsNew) {
				// Orders created in the admin are always invoice payments and always start as
				// Pending.
				Entity.PaymentType = PaymentTypeCollection.Instance[(int)PaymentTypes.Invoice];
				Entity.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)PaymentOrderStatuses.Pending];
				// As the basket does: the customer's currency, else the shop's; the order's mails
				// format their amounts in it.
				Entity.Currency = (norteNia.Core.Currency.ICurrencyInfo)Entity.CustomerProfile.Currency
					?? norteNia.Core.IoC.IoC.Resolve<norteNia.Core.Currency.ICurrencyProvider>().GetSystemCurrency();
			}

			UpdateOrderPostedDate();
			// The grand total is recomputed on every save, after the posted date and the other
			// values are set.
			Entity.RecalculateGrandTotal();
		}

		private void UpdateOrderPostedDate() {
			var postedDate = Entity.PostedDate;
			if (postedDate == null) {
				// An order with no posted date is stamped with the current time.
				Entity.PostedDate = DateTimeUtility.Now;
				return;
			}

			// keep the original posted date and time if the day itself was not changed
			if (Entity.PostedDate != null && postedDateBeforeSave.HasValue) {
				// Example: an order first posted at 10:15 on a given day is posted back with that
				// same day at another time; the comparison matches, so 10:15 is restored. Choosing
				// another day keeps the new value.
				if (Entity.PostedDate.Value.Date == postedDateBeforeSave.Value.Date) {
					Entity.PostedDate = postedDateBeforeSave;
				}
			}
		}

		protected override void AddActionButtons() {
			// Buttons are added only when the page implements IManagementController and a button
			// container exists.
			var controller = Page as IManagementController;

			if (Buttons != null && controller != null) {

				var cancelAction = new ActionButton(new CancelEditAction<PaymentOrder>(controller, this));
				var saveAction = new ActionButton(new SaveOrderAction(this, Global.EntityStorage));

				Buttons.AddButton(saveAction);
				Buttons.AddButton(cancelAction);

				// The save button is the one tied to the Enter key.
				SetOnEnterScript(saveAction);
			}
		}

		/// <summary>
		/// Updates status and active fields accessibility
		/// </summary>
		protected void UpdateFieldsAccessibility() {
			// Without an entity the status field is left unchanged.
			if (Entity != null) {
				
				//status should not be required field for completed orders
				StatusField.Template.IsRequired = !Entity.IsCompleted;
				
				//we shouldn't change status for complete orders
				StatusField.Enabled = !Entity.IsCompleted;
			}
		}
		#endregion
	}
}
