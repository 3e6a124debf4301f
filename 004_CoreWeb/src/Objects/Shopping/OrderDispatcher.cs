/*
 * Carries out the stock, mail and fulfilment side effects of order state changes. Each public
 * method ignores a null order and stores the order in the field that the private helpers read. It
 * then sends the matching customer mail and acts on the order. Pending takes stock, and cancelling
 * or unconfirming returns it. Dispatch issues gift voucher codes and activates subscriptions.
 */
using norteNia.DAL.BusinessObjects;

using Core.DBO.Entity.Customers;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Customers;
using Core.DBO.Service.GiftVouchers;
using Core.DBO.Service.Subscriptions;
using Core.DBO.Static;

using norteNia.Core.Utilities;

namespace Core.Web.Objects.Shopping
{
	public class OrderDispatcher : IOrderDispatcher
	{
		private PaymentOrder order;

		public void DispatchOrder(PaymentOrder paymentOrder)
		{
			if (paymentOrder == null)
			{
				return;
			}

			order = paymentOrder;

			CustomerMailer.OrderDispatched(order);

			ProcessGiftVouchers();
			ProcessSubscriptions();
		}

		public void CancelOrder(PaymentOrder paymentOrder)
		{
			if (paymentOrder == null)
			{
				return;
			}

			order = paymentOrder;

			CustomerMailer.OrderCanceled(order);

			UpdateProductQuantities(QuantityUpdateDirections.Increase);
		}

		public void PendOrder(PaymentOrder paymentOrder)
		{
			if (paymentOrder == null)
			{
				return;
			}

			order = paymentOrder;

			CustomerMailer.OrderCreated(order);

			UpdateProductQuantities(QuantityUpdateDirections.Decrease);
		}

		public void UnconfirmOrder(PaymentOrder paymentOrder)
		{
			if (paymentOrder == null)
			{
				return;
			}

			order = paymentOrder;

			UpdateProductQuantities(QuantityUpdateDirections.Increase);
		}

		private void ProcessGiftVouchers()
		{
			foreach (PaymentOrderItem orderItem in order.OrderItems)
			{
				if (orderItem.Product != null && orderItem.Product.IsGiftVoucher)
				{
					var voucher = GiftVoucherService.Instance.GetGiftVoucher(orderItem.Product);
					// One voucher instance is created and mailed per unit ordered, each with its
					// own 16-character code and a balance equal to the product price.
					for (int i = 0; i < orderItem.Quantity; i++)
					{
						var voucherInstance = new GiftVoucherInstance
						{
							Voucher = voucher,
							Customer = CustomerService.Instance.GetCustomerByProfile(order.CustomerProfile),
							Balance = voucher.Product.Price,
							Code = WordGenerator.Generate(16)
						};

						voucherInstance.Save();

						CustomerMailer.SendGiftVoucherCode(voucherInstance, order.Email);
					}
				}
			}
		}

		private void ProcessSubscriptions()
		{
			var customSubs = CustomerSubscriptionsService.Instance.ActivateSubscriptions(order);

			foreach (CustomerSubscription subscription in customSubs)
			{
				CustomerMailer.SendSubscriptionNotification(subscription, order.Email);
			}
		}

		private void UpdateProductQuantities(QuantityUpdateDirections updateDirection)
		{
			foreach (PaymentOrderItem orderItem in order.OrderItems)
			{
				// Kits need their sub item list and plain items need a product; any other line is
				// skipped.
				if (orderItem != null
					&& (orderItem.IsComplex
						? orderItem.SubItems != null
						: orderItem.Product != null))
				{
					UpdateOrderItemQuantity(orderItem, updateDirection);
				}
			}
		}

		private void UpdateOrderItemQuantity(PaymentOrderItem orderItem, QuantityUpdateDirections updateDirection)
		{
			int updaterMultiplier = GetQuantityUpdateMultiplier(updateDirection);

			if (!orderItem.IsComplex)
			{
				UpdateProductQuantity(orderItem.Product, updaterMultiplier * orderItem.Quantity);
				return;
			}

			foreach (ProductKitAssemblyItem subItem in orderItem.SubItems)
			{
				// Kit lines scale by both quantities: for 2 kits that each hold 3 of a product, a
				// decrease changes that product by -1 * 3 * 2 = -6.
				UpdateProductQuantity(subItem.Product, updaterMultiplier * subItem.Quantity * orderItem.Quantity);
			}
		}

		private static void UpdateProductQuantity(Product product, int quantityUpdate)
		{
			// Products with a constant stock level keep their quantity and get no out-of-stock
			// mail, but their bought count still changes.
			if (!product.ConstantStockLevel)
			{
				product.Quantity += quantityUpdate;
				if (product.Quantity <= 0)
				{
					product.Quantity = 0;
				}

				// The out-of-stock mail goes only when stock is zero after the update, the product
				// is not flagged OutOfStock and the site option is on; for example, stock of 1
				// with 3 ordered clamps to 0.
				var isNotifyNeed = !product.OutOfStock && SiteOptionsCollection.Instance.IsOutOfStockEnabled;

				if (product.Quantity == 0)
				{
					if (isNotifyNeed)
					{
						CustomerMailer.ProductOutOfStock(product);
					}
				}
			}
			// Bought count moves opposite to stock: pending 2 units turns 5 in stock and 10 bought
			// into 3 and 12, and cancelling restores 5 and 10. Bought count is clamped at 0.
			product.BoughtCount -= quantityUpdate;
			if (product.BoughtCount <= 0)
			{
				product.BoughtCount = 0;
			}
			product.Save();
		}

		private int GetQuantityUpdateMultiplier(QuantityUpdateDirections updateDirection)
		{
			return updateDirection == QuantityUpdateDirections.Increase ? 1 : -1;
		}

		private enum QuantityUpdateDirections
		{
			Increase,
			Decrease
		}
	}
}
