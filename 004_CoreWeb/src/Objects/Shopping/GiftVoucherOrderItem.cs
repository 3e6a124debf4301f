/*
 * Presents a gift voucher as a basket order item. Title, reference, price and VAT flag are read
 * live from the voucher's product, and Save writes a matching PaymentOrderItem for the order. The
 * item is always digital and never a kit, so OrderDispatcher treats its saved line as a plain
 * product line.
 */
using System.Collections.Generic;

using norteNia.BLL.Payment;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;



namespace Core.Web.Objects.Shopping
{
	public class GiftVoucherOrderItem : IOrderItem
	{
		/// <summary>
		/// Shared by every instance; SubItems returns this same empty list.
		/// </summary>
		private static readonly IList<IOrderItem> emptyList = new List<IOrderItem>();

		private readonly GiftVoucher voucher;
		private PaymentOrderItem orderItem;
		private int quantity = 1;

		public GiftVoucherOrderItem(GiftVoucher voucher)
		{
			this.voucher = voucher;
		}

		public Product Product
		{
			get { return voucher.Product; }
		}

		#region IOrderItem implementation

		public int ID
		{
			get
			{
				int result = 0;

				// Reads 0 until a saved order item has been given an ID; the setter does nothing
				// before the first save.
				if (orderItem != null && orderItem.PaymentOrderItemID != null)
				{
					result = orderItem.PaymentOrderItemID.Value;
				}

				return result;
			}
			set
			{
				if (orderItem != null)
				{
					orderItem.PaymentOrderItemID = value;
				}
			}
		}
		public string EntityTitle
		{
			get { return Title; }
		}
		public int? ProductID
		{
			get { return Product.ProductID; }
		}
		public string Reference
		{
			get { return Product.Reference; }
		}
		public string Title
		{
			get { return Product.Title; }
		}
		public string Description
		{
			get { return Product.Description; }
		}
		public decimal Price
		{
			get { return Product.Price; }
		}
		public int Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
		public decimal SubTotal
		{
			// Example: a price of 25.00 with Quantity 2 gives 50.00; DiscountAmount is not
			// subtracted here.
			get { return Price * Quantity; }
		}
		public decimal DiscountAmount
		{
			get;
			set;
		}
		public bool IncludeVAT
		{
			get
			{
				bool result = false;

				if (Product.IncludeVAT != null)
				{
					result = Product.IncludeVAT.Value;
				}

				return result;
			}
		}

		public bool IsDigital
		{
			get { return true; }
		}

		public bool IsComplex
		{
			get { return false; }
		}

		public IList<IOrderItem> SubItems
		{
			get { return emptyList; }
		}

		public CommandResultInfo Save(IOrder order)
		{
			var result = new CommandResultInfo(CommandResults.Success);

			// Only the first successful save writes; later calls return Success without saving
			// again, and a failed save clears orderItem so the next call tries again.
			if (orderItem == null)
			{
				result = SaveNewOrderItem(order);
				if (!result.IsSuccess)
				{
					orderItem = null;
				}
			}

			return result;
		}

		#endregion

		private CommandResultInfo SaveNewOrderItem(IOrder order)
		{
			orderItem = new PaymentOrderItem();
			orderItem.Product = voucher.Product;
			orderItem.Reference = Reference;
			orderItem.Title = Title;
			orderItem.Description = Description;
			orderItem.Price = Price;
			orderItem.Quantity = Quantity;
			orderItem.IsDigital = IsDigital;
			orderItem.IncludeVAT = IncludeVAT;
			orderItem.PaymentOrder = order as PaymentOrder;
			orderItem.IsComplex = IsComplex;

			// BoughtCount grows by one per save, not by Quantity, and is saved before the order
			// item itself.
			UpdateProductBoughtCount();

			return orderItem.Save();
		}

		private void UpdateProductBoughtCount()
		{
			Product.BoughtCount++;
			Product.Save();
		}
	}
}
