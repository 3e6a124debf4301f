using System;

namespace Core.Web.Services.DTO
{
	/// <summary>
	/// Represents the short information about basket item
	/// </summary>
	[Serializable]
	public class BasketContent
	{
		/// <summary>
		/// Gets or sets the number of basket items
		/// </summary>
		public int Count { get; set; }
		/// <summary>
		/// Gets or sets the total price
		/// </summary>
		public decimal TotalPrice { get; set; }
		/// <summary>
		/// Gets or sets formated price
		/// </summary>
		public string FormatedPrice { get; set; }
		/// <summary>
		/// Gets or sets basket URL
		/// </summary>
		public string BasketUrl { get; set; }
		/// <summary>
		/// Gets or sets checkout URL
		/// </summary>
		public string CheckoutUrl { get; set; }
	}

	/// <summary>
	/// Carries the same summary fields as BasketContent, plus one Items entry per basket line.
	/// Count is the total quantity of units, not the number of lines. TotalPrice is the raw decimal
	/// for the client, while FormatedPrice is the display string produced by the currency helper.
	/// </summary>
	public class BasketDetailedContent
	{
		/// <summary>
		/// Gets or sets the number of basket items
		/// </summary>
		public int Count { get; set; }
		/// <summary>
		/// Gets or sets the total price
		/// </summary>
		public decimal TotalPrice { get; set; }
		/// <summary>
		/// Gets or sets formated price
		/// </summary>
		public string FormatedPrice { get; set; }
		/// <summary>
		/// Gets or sets basket URL
		/// </summary>
		public string BasketUrl { get; set; }
		/// <summary>
		/// Gets or sets checkout URL
		/// </summary>
		public string CheckoutUrl { get; set; }
		/// <summary>
		/// Gets or sets basket items
		/// </summary>
		public OrderItem[] Items { get; set; }
	}

	/// <summary>
	/// Represents the information about basket item
	/// </summary>
	[Serializable]
	public class OrderItem
	{
		
		/// <summary>
		/// Gets or sets the item title
		/// </summary>
		public string Title { get; set; }
		/// <summary>
		/// Gets or sets the item description
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Gets or sets price
		/// </summary>
		public decimal Price { get; set; }
		/// <summary>
		/// Gets or sets quantity
		/// </summary>
		public int Quantity { get; set; }
		/// <summary>
		/// Gets or sets formated price
		/// </summary>
		public string FormatedPrice { get; set; }
		/// <summary>
		/// Gets or sets formated subtotal price for specified product quantity
		/// </summary>
		public string FormatedSubtotalPrice { get; set; }
		/// <summary>
		/// Gets or sets the URL od item details
		/// </summary>
		public string DetailsUrl { get; set; }
		/// <summary>
		/// Gets or sets the URL od item image
		/// </summary>
		public string ImageUrl { get; set; }
	}

}
