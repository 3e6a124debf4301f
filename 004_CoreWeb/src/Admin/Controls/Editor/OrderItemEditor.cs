/*
 * Admin editor for one line of a payment order. A new line gets its product from an autocomplete
 * lookup, which fills the title, description, reference, price, digital flag and parent order; an
 * existing line keeps its product. Digital products fix the quantity at one and lock the field.
 * Validation caps the quantity at the stock available. After a save, the current order is taken
 * from entity storage and its items refreshed, its grand total recalculated and saved, the
 * product's stock adjusted, and the order bean told to update.
 */
namespace Core.Web.Admin.Controls.Editor {
	using System;
	using Core.BLL.Logging;
	using Core.DBO.Entity.Orders;
	using Core.DBO.Entity.Products;
	using Core.DBO.Service.Products;
	using Core.DBO.Static;
	using Core.Web.Constants;
	using Core.Web.Objects.Actions;
	using Core.Web.Objects.Actions.Orders;
	using Core.Web.Objects.Controls;
	using norteNia.Core.Config;
	using norteNia.Core.EventArguments;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Commands;
	using norteNia.Validation.Validators;

	public class OrderItemEditor : BeanEditorControl<PaymentOrderItem> {
		#region fields

		/// <summary>
		/// Quantity for digital products. Always one;
		/// </summary>
		private const int		defaultDownloadableItemQuantity = 1;

		/// <summary>
		/// Set in OnInit only for existing lines, so UpdateProductQuantity can apply just the
		/// change in quantity.
		/// </summary>
		private int				orderItemQuantityBeforeEdit;

		protected norteNia.Controls.CollapsableBox Messages;
		protected FieldView AvailableProductsFieldView;
		protected Lookup ProductLookup;
		protected AutoCompleteTextBox AvailableProducts;
		protected FieldView TitleFieldView;
		protected TextBox TitleField;
		protected FieldView ReferenceFieldView;
		protected TextBox ReferenceField;
		protected FieldView PriceFieldView;
		protected TextBox PriceField;
		protected FieldView NameFieldView;
		protected TextBox QuantityField;

		#endregion

		#region overrides


		protected override void OnInit(EventArgs e) {
			base.OnInit(e);

			// ProductService supplies the suggestions for the autocomplete box under its service
			// key.
			ApplicationInstance.AutoCompleteProvider.RegisterService(AvailableProducts.ServiceKey, ProductService.Instance);
			AvailableProductsFieldView.InputToDisplay = AvailableProducts;
			AvailableProducts.Template.Validators.Add(new RequiredValidator());
			// A product choice is required only for new lines. Existing lines keep their product.
			// A template checks its validators only when it is for save, so a new line's box is.
			AvailableProducts.Template.IsRequired = AvailableProducts.Template.IsForSave = (Entity != null && Entity.IsNew);
			AvailableProducts.StringPropertyName = @"Title";

			if (Entity != null && !Entity.IsNew) {
				orderItemQuantityBeforeEdit = Entity.Quantity; 
			}

			// Changing the product in the lookup locks or frees the quantity field.
			ProductLookup.SelectedItemChanged += AvailableProducts_SelectedIndexChanged;
			EntitySaved += OrderItemEditor_EntitySaveComplete;
		}
		
		private void AvailableProducts_SelectedIndexChanged(object sender, EventArgs e) {
			var currentProduct = AvailableProducts.PropertyValue as Product;

			if (currentProduct != null && currentProduct.IsDigital) {
				QuantityField.Text = defaultDownloadableItemQuantity.ToString();
				QuantityField.Enabled = false;
			}
			else {
				// For a non-digital product, or when no product is chosen, the quantity is cleared
				// for the user to enter.
				QuantityField.Text = string.Empty;
				QuantityField.Enabled = true;
			}
		}

		private void OrderItemEditor_EntitySaveComplete(object sender, EventArgs<PaymentOrderItem> e) {
			var orderBean = Global.EntityStorage.GetBean<PaymentOrder>();
			var currentOrder = orderBean.CurrentItem;

			// Nothing runs when there is no current order or it is still new.
			if (currentOrder != null && !currentOrder.IsNew) {
				//refresh order items
				currentOrder.EnsureOrderItems();

				//update order's grand total
				currentOrder.RecalculateGrandTotal();
				currentOrder.Save();

				// Stock is adjusted after the order is saved, using the quantity still held in the
				// text field.
				UpdateProductQuantity();

				//notify order bean that order has to be updated
				orderBean.FireCurrentItemChangedEvent();
			}
		}

		public override void Validate() {
			var currentProduct = AvailableProducts.PropertyValue as Product;
			// A newly chosen product caps the quantity at its stock. Products that are out of
			// stock or keep a constant stock level get no cap.
			if (currentProduct != null && !currentProduct.OutOfStock  && !currentProduct.ConstantStockLevel) {
				QuantityField.Template.Validators.Add(new MaxValueValidator(currentProduct.Quantity));
			}
			else if (Entity != null && !Entity.IsNew) {
				currentProduct = GetProduct(Entity);
				if (currentProduct != null && !currentProduct.OutOfStock && !currentProduct.ConstantStockLevel) {
					// The line's own quantity was already taken out of stock, so it is added back.
					// Example: stock 4 with a line of 3 allows up to 7.
					var maxQuantity = currentProduct.Quantity + Entity.Quantity;
					QuantityField.Template.Validators.Add(new MaxValueValidator(maxQuantity));
				}
			}

			base.Validate();
		}

		protected override void OnPreRender(EventArgs e) {
			// On render, an existing line shows its stored quantity, or a locked 1 if its product
			// is digital.
			if (Entity != null && !Entity.IsNew) {
				var currentProduct = GetProduct(Entity);

				if (currentProduct != null && currentProduct.IsDigital) {
					QuantityField.Text = defaultDownloadableItemQuantity.ToString();
					QuantityField.Enabled = false;
				}
				else {
					QuantityField.Text = Entity.Quantity.ToString();
					QuantityField.Enabled = true;
				}
			}

			base.OnPreRender(e);
		}

		protected override void SetExtendedValues() {
			base.SetExtendedValues();

			if (Entity != null) {
				if (Entity.IsNew) {
					var product = AvailableProducts.PropertyValue as Product;

					if (product != null) {
						Entity.Product = product;
						Entity.Title = product.Title;
						Entity.Description = product.Summary;
						Entity.Reference = product.Reference;
						Entity.Price = product.Price;
						// The new line joins the order currently held by the order bean in entity
						// storage.
						Entity.PaymentOrder = Global.EntityStorage.GetBean<PaymentOrder>().CurrentItem;
						Entity.IsDigital = product.IsDigital;   
					}
				}
			}
		}

		private void UpdateProductQuantity() {
			var product = GetProduct(Entity);
			if (product == null) {
				return;
			}

			int itemQuantity;
			// A quantity that does not parse leaves the stock unchanged.
			if (!int.TryParse(QuantityField.Text, out itemQuantity)) {
				return;
			}
			
			if (!product.ConstantStockLevel) {
				if (Entity == null || Entity.IsNew) {
					// Sets Quantity and BoughtCount only for products whose stock level is not
					// constant.
					product.Quantity -= itemQuantity;
					product.BoughtCount += itemQuantity;
				}
				else {
					// Only the difference is applied. Example: a line changed from 3 to 5 lowers
					// stock by 2 and raises BoughtCount by 2; changing it from 5 to 3 returns 2.
					product.Quantity -= itemQuantity - orderItemQuantityBeforeEdit;
					product.BoughtCount += itemQuantity - orderItemQuantityBeforeEdit;
				}
			}
			
			// Stock is floored at zero even for constant-stock products, before the product is
			// saved.
			if (product.Quantity <= 0) {
				product.Quantity = 0;
			}
			
			product.Save();
		}

		private static Product GetProduct(PaymentOrderItem item) {
			return Factory<Product>.Current.GetByID(item.ProductID);
		}

		#endregion
	}
}
