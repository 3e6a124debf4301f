/*
 * Builds HTML fragments as strings: a select list, a text input, and two table-row layouts for an
 * order, a read-only summary and an editable basket. Each public method writes through its own
 * HtmlTextWriter into a StringBuilder and returns the text, so calls share no writer state. The
 * only instance state is the CurrencyHelper that formats money. Order and basket rows share the
 * row-class logic in AppendBasketRowClass, and a complex item is followed by an optional
 * assembly-price row and then its sub-item rows. Attributes queue on the writer and attach to the
 * next RenderBeginTag, so each AddAttribute must come right before the tag it belongs to.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Web;
using System.Web.UI;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Payment;
using norteNia.Core.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Currency;

namespace Core.Web.Objects.Utility
{
	public class HtmlHelper
	{
		/// <summary>
		/// CSS class names and literal markup pieces that are combined into row and cell
		/// attributes; nbsp fills cells that must exist but carry no value.
		/// </summary>
		private const string selected = "selected";
		private const string first = "first";
		private const string expand = "expand";
		private const string open = "open";
		private const string subitem = "subitem";
		private const string priceClass = "price";
		private const string last = "last";
		private const string hide = "hide";
		private const string nbsp = "&nbsp;";
		private const string space = " ";
		/// <summary>
		/// The delete image path is relative and is prefixed with BaseApplication.ApplicationPath
		/// when rendered; width and height are written as attribute strings.
		/// </summary>
		private const string basketDeleteImage = "Files/images/Button.inTable.Delete.gif";
		private const string basketDeleteImageWidth = "9";
		private const string basketDeleteImageHeight = "9";
		private const string basketDeleteClass = "Do doDel";

		/// <summary>
		/// Formats every price, subtotal and discount cell through UserMoney.
		/// </summary>
		private readonly CurrencyHelper currencyHelper = new CurrencyHelper();

		/// <summary>
		/// Renders a select with the given id and dropDownAttributes, then one option per item,
		/// taking text, value and selected state from the delegates. getOptionAttributes may be
		/// null, but getText, getValue and isSelected are called for each item, and getText and
		/// getValue must return non-null values for ToString. With null items the select is
		/// rendered with no options.
		/// </summary>
		public string Select<T>(string id, IEnumerable<T> items, Func<T, Object> getText, Func<T, Object> getValue, Func<T, Object> getOptionAttributes, Func<T, bool> isSelected, Object dropDownAttributes)
		{
			StringBuilder result = new StringBuilder();
			StringWriter textWriter = new StringWriter(result);
			HtmlTextWriter html = new HtmlTextWriter(textWriter);
			html.AddAttribute(HtmlTextWriterAttribute.Id, id);
			html.AddAttributes(dropDownAttributes);
			html.RenderBeginTag(HtmlTextWriterTag.Select);

			if (items != null)
			{
				string itemText;
				string itemValue;
				foreach (T item in items)
				{
					itemText = getText(item).ToString();
					itemValue = getValue(item).ToString();
					// The selected attribute and any extra attributes queue up with the value
					// attribute and all land on the option opened below.
					if (isSelected(item))
					{
						html.AddAttribute(HtmlTextWriterAttribute.Selected, selected);
					}
					if (getOptionAttributes != null)
					{
						html.AddAttributes(getOptionAttributes(item));
					}
					// The value is HTML-encoded by AddAttribute. The option text is written with
					// WriteEncodedText.
					html.AddAttribute(HtmlTextWriterAttribute.Value, itemValue);
					html.RenderBeginTag(HtmlTextWriterTag.Option);
					html.WriteEncodedText(itemText);
					html.RenderEndTag();
				}
			}

			// Closes the select opened before the loop; this also runs for an empty or null item
			// list.
			html.RenderEndTag();

			return result.ToString();
		}
		/// <summary>
		/// These overloads all end in the three-argument form. The id becomes the input's name
		/// attribute, not its id, through the HtmlTextWriter Text extension.
		/// </summary>
		public string Text(string id)
		{
			return Text(id, string.Empty, (ValuesDictionary)null);
		}
		public string Text(string id, object attributes)
		{
			return Text(id, new ValuesDictionary(attributes));
		}
		public string Text(string id, ValuesDictionary attributes)
		{
			return Text(id, string.Empty, attributes);
		}
		/// <summary>
		/// A value of string.Empty still yields an empty value attribute, because the extension
		/// skips the value only when it is null.
		/// </summary>
		public string Text(string id, string value, ValuesDictionary attributes)
		{
			StringBuilder result = new StringBuilder();
			StringWriter textWriter = new StringWriter(result);
			HtmlTextWriter html = new HtmlTextWriter(textWriter);
			html.Text(id, value, attributes);

			return result.ToString();
		}

		/// <summary>
		/// Renders one read-only row per top-level item. For a complex item the assembly price is
		/// its Price minus the SubTotal of each sub-item. A Price of 100 with sub-items of 30 and
		/// 50 gives 20, which is shown in its own row; a result of zero or below shows no assembly
		/// row. The sub-item rows follow in either case.
		/// </summary>
		public string OrderSummary(IEnumerable<IOrderItem> items, bool displayDiscount, bool displaySubItems, bool isExpanded)
		{
			StringBuilder result = new StringBuilder();
			StringWriter textWriter = new StringWriter(result);
			HtmlTextWriter html = new HtmlTextWriter(textWriter);

			foreach (IOrderItem item in items)
			{
				RenderOrderItem(html, item, false, false, displayDiscount, displaySubItems, isExpanded);

				if (item.IsComplex)
				{
					decimal assemblyPrice = item.Price;
					foreach (IOrderItem subItem in item.SubItems)
					{
						assemblyPrice -= subItem.SubTotal;
					}

					if (assemblyPrice > 0)
					{
						RenderOrderAssemblyPriceRow(html, assemblyPrice, isExpanded, displayDiscount, displaySubItems);
					}

					RenderOrderSubItems(html, item.SubItems, displayDiscount, displaySubItems, isExpanded);
				}
			}

			return result.ToString();
		}

		/// <summary>
		/// isLast is true only for the final element: with three sub-items only index 2 gets it,
		/// which adds the last class.
		/// </summary>
		private void RenderOrderSubItems(HtmlTextWriter html, ICollection<IOrderItem> subItems, bool displayDiscount, bool displaySubItems, bool isExpanded)
		{
			int i = 0;
			foreach (IOrderItem subItem in subItems)
			{
				RenderOrderItem(html, subItem, true, i == subItems.Count - 1, displayDiscount, displaySubItems, isExpanded);
				i++;
			}
		}

		/// <summary>
		/// The row is hidden unless the group is expanded. The empty first cell (as in item rows,
		/// only when sub-items are displayed), the three-column label and the trailing filler cells
		/// keep the cell count in line with item rows. The extra cell appears only when the
		/// discount column is shown.
		/// </summary>
		private void RenderOrderAssemblyPriceRow(HtmlTextWriter html, decimal price, bool isExpanded, bool displayDiscount, bool displaySubItems)
		{
			// The class is subitem, or subitem hide when collapsed, so this row is shown and
			// hidden together with the sub-item rows.
			StringBuilder builder = new StringBuilder(subitem);
			if (!isExpanded)
			{
				builder.AppendFormat(space + hide);
			}

			html.AddAttribute(HtmlTextWriterAttribute.Class, builder.ToString());
			html.RenderBeginTag(HtmlTextWriterTag.Tr);

			if (displaySubItems)
			{
				html.AddAttribute(HtmlTextWriterAttribute.Class, first);
				html.RenderBeginTag(HtmlTextWriterTag.Td);
				html.RenderBeginTag(HtmlTextWriterTag.Span);
				html.RenderEndTag();
				html.RenderEndTag();
			}

			html.AddAttribute(HtmlTextWriterAttribute.Colspan, 3.ToString());
			html.RenderBeginTag(HtmlTextWriterTag.Td);
			html.Write(Config<Core.Web.Constants.UI.UI>.Current.AssemblyPrice);
			html.RenderEndTag();

			RenderTd(html, priceClass, currencyHelper.UserMoney(price), false);

			RenderTd(html, string.Empty, nbsp, false);

			if (displayDiscount)
			{
				RenderTd(html, string.Empty, nbsp, false);
			}

			html.RenderEndTag();
		}

		/// <summary>
		/// Cells are an optional spacer, reference, title, quantity, unit price, subtotal and an
		/// optional discount. Sub-items get a blank cell in place of their subtotal, so the column
		/// count matches the parent row.
		/// </summary>
		private void RenderOrderItem(HtmlTextWriter html, IOrderItem item, bool isSubItem, bool isLast, bool displayDiscount, bool displaySubItems, bool isExpanded)
		{
			AppendBasketRowClass(displaySubItems, item, isExpanded, isSubItem, isLast, html);
			html.RenderBeginTag(HtmlTextWriterTag.Tr);

			if (displaySubItems)
			{
				html.AddAttribute(HtmlTextWriterAttribute.Class, first);
				html.RenderBeginTag(HtmlTextWriterTag.Td);
				html.RenderBeginTag(HtmlTextWriterTag.Span);
				html.RenderEndTag();
				html.RenderEndTag();
			}

			// Only reference and title go through FormatText and ShrinkText; numbers and money are
			// written as given.
			RenderTd(html, string.Empty, item.Reference);
			RenderTd(html, string.Empty, item.Title);
			RenderTd(html, string.Empty, item.Quantity.ToString(), false);
			RenderTd(html, priceClass, currencyHelper.UserMoney(item.Price), false);

			if (!isSubItem)
			{
				RenderTd(html, priceClass, currencyHelper.UserMoney(item.SubTotal), false);
			}
			else
			{
				RenderTd(html, string.Empty, nbsp, false);
			}

			if (displayDiscount)
			{
				RenderTd(html, priceClass, currencyHelper.UserMoney(item.DiscountAmount), false);
			}

			html.RenderEndTag();
		}

		/// <summary>
		/// Builds the editable basket rows. itemIndex counts top-level items only, starting at 0,
		/// and is the value deleteLink receives. Sub-items are passed -1, but their delete cell
		/// holds only a blank, so deleteLink is never called with -1. The assembly-price rule is
		/// the same as in OrderSummary.
		/// </summary>
		public string Basket(List<IOrderItem> items, bool displaySubItems, bool isExpanded, Func<IOrderItem, string> quantityID, Func<int, string> deleteLink)
		{
			StringBuilder result = new StringBuilder();
			StringWriter textWriter = new StringWriter(result);
			HtmlTextWriter html = new HtmlTextWriter(textWriter);

			int itemIndex = 0;
			foreach (IOrderItem item in items)
			{
				RenderBasketItem(html, item, false, false, displaySubItems, isExpanded, quantityID, deleteLink, itemIndex);
				if (item.IsComplex)
				{
					decimal assemblyPrice = item.Price;
					foreach (IOrderItem subItem in item.SubItems)
					{
						assemblyPrice -= subItem.SubTotal;
					}

					if (assemblyPrice > 0)
					{
						RenderBasketAssemblyPriceRow(html, assemblyPrice, isExpanded, displaySubItems);
					}

					RenderBasketSubItems(html, item.SubItems, displaySubItems, isExpanded, quantityID, deleteLink);
				}

				itemIndex++;
			}

			return result.ToString();
		}

		private void RenderBasketSubItems(HtmlTextWriter html, ICollection<IOrderItem> subItems, bool displaySubItems, bool isExpanded, Func<IOrderItem, string> quantityID, Func<int, string> deleteLink)
		{
			int i = 0;
			foreach (IOrderItem subItem in subItems)
			{
				RenderBasketItem(html, subItem, true, i == subItems.Count - 1, displaySubItems, isExpanded, quantityID, deleteLink, -1);
				i++;
			}
		}

		/// <summary>
		/// Cells are an optional spacer, reference, title, quantity, unit price, subtotal and
		/// delete. That is six without the spacer, the same count as the basket assembly-price row.
		/// </summary>
		private void RenderBasketItem(HtmlTextWriter html, IOrderItem item, bool isSubItem, bool isLast, bool displaySubItems, bool isExpanded, Func<IOrderItem, string> quantityID, Func<int, string> deleteLink, int index)
		{
			AppendBasketRowClass(displaySubItems, item, isExpanded, isSubItem, isLast, html);

			html.RenderBeginTag(HtmlTextWriterTag.Tr);

			if (displaySubItems)
			{
				html.AddAttribute(HtmlTextWriterAttribute.Class, first);
				html.RenderBeginTag(HtmlTextWriterTag.Td);
				html.RenderBeginTag(HtmlTextWriterTag.Span);
				html.RenderEndTag();
				html.RenderEndTag();
			}

			RenderTd(html, string.Empty, item.Reference);
			RenderTd(html, string.Empty, item.Title);

			RenderBasketQuantityCell(item, html, quantityID, isSubItem);

			RenderTd(html, priceClass, currencyHelper.UserMoney(item.Price), false);

			RenderBasketSubtotalCell(item, html, isSubItem);
			
			RenderBasketDeleteLink(isSubItem, html, deleteLink, index);

			html.RenderEndTag();
		}

		/// <summary>
		/// Matches the order assembly row except that the two trailing blanks stand for the
		/// subtotal and delete cells. This keeps six cells after the three-column label.
		/// </summary>
		private void RenderBasketAssemblyPriceRow(HtmlTextWriter html, decimal price, bool isExpanded, bool displaySubItems)
		{
			StringBuilder builder = new StringBuilder(subitem);
			if (!isExpanded)
			{
				builder.AppendFormat(space + hide);
			}

			html.AddAttribute(HtmlTextWriterAttribute.Class, builder.ToString());
			html.RenderBeginTag(HtmlTextWriterTag.Tr);

			if (displaySubItems)
			{
				html.AddAttribute(HtmlTextWriterAttribute.Class, first);
				html.RenderBeginTag(HtmlTextWriterTag.Td);
				html.RenderBeginTag(HtmlTextWriterTag.Span);
				html.RenderEndTag();
				html.RenderEndTag();
			}

			html.AddAttribute(HtmlTextWriterAttribute.Colspan, 3.ToString());
			html.RenderBeginTag(HtmlTextWriterTag.Td);
			html.Write(Config<Core.Web.Constants.UI.UI>.Current.AssemblyPrice);
			html.RenderEndTag();

			RenderTd(html, priceClass, currencyHelper.UserMoney(price), false);

			RenderTd(html, string.Empty, nbsp, false);
			RenderTd(html, string.Empty, nbsp, false);

			html.RenderEndTag();
		}

		/// <summary>
		/// The td is opened before the branch, so every row gets a delete cell. A top-level item
		/// gets a link whose onclick is the script returned by deleteLink(index) and whose href is
		/// the configured Void value, wrapping a 9 by 9 image.
		/// </summary>
		private void RenderBasketDeleteLink(bool isSubItem, HtmlTextWriter html, Func<int, string> deleteLink, int index)
		{
			html.RenderBeginTag(HtmlTextWriterTag.Td);
			if (!isSubItem)
			{
				html.AddAttribute(HtmlTextWriterAttribute.Class, basketDeleteClass);
				html.AddAttribute(HtmlTextWriterAttribute.Href, Config<norteNia.Controls.Constants.JSConstants>.Current.Void);
				html.AddAttribute(HtmlTextWriterAttribute.Onclick, deleteLink(index));
				html.RenderBeginTag(HtmlTextWriterTag.A);

				html.AddAttribute(HtmlTextWriterAttribute.Src, BaseApplication.ApplicationPath + basketDeleteImage);
				html.AddAttribute(HtmlTextWriterAttribute.Alt, Config<Core.Web.Constants.UI.UI>.Current.Remove);
				html.AddAttribute(HtmlTextWriterAttribute.Width, basketDeleteImageWidth);
				html.AddAttribute(HtmlTextWriterAttribute.Height, basketDeleteImageHeight);
				html.RenderBeginTag(HtmlTextWriterTag.Img);
				html.RenderEndTag();
				
				html.RenderEndTag();
			}
			else
			{
				html.Write(nbsp);
			}
			html.RenderEndTag();
		}

		/// <summary>
		/// Adds a class attribute to the row only when sub-items are displayed. A complex item gets
		/// expand, plus open when expanded. A sub-item gets subitem, plus last and hide as flagged;
		/// a collapsed last sub-item, for example, gets subitem last hide. A simple top-level item
		/// gets an empty class attribute. The caller must call RenderBeginTag for the row right
		/// after this.
		/// </summary>
		private void AppendBasketRowClass(bool displaySubItems, IOrderItem item, bool isExpanded, bool isSubItem, bool isLast, HtmlTextWriter html)
		{
			if (displaySubItems)
			{
				StringBuilder builder = new StringBuilder();
				if (item.IsComplex)
				{
					builder.Append(expand);
					if (isExpanded)
					{
						builder.AppendFormat(space + open);
					}
				}
				else if (isSubItem)
				{
					builder.Append(subitem);
					if (isLast)
					{
						builder.AppendFormat(space + last);
					}
					if (!isExpanded)
					{
						builder.AppendFormat(space + hide);
					}
				}

				html.AddAttribute(HtmlTextWriterAttribute.Class, builder.ToString());
			}
		}

		/// <summary>
		/// A top-level row shows the subtotal in strong text, followed by the configured VAT label
		/// when IncludeVAT is set; a sub-item row gets a blank.
		/// </summary>
		private void RenderBasketSubtotalCell(IOrderItem item, HtmlTextWriter html, bool isSubitem)
		{
			html.RenderBeginTag(HtmlTextWriterTag.Td);
			if (!isSubitem)
			{
				html.RenderBeginTag(HtmlTextWriterTag.Strong);
				html.Write(currencyHelper.UserMoney(item.SubTotal));
				html.RenderEndTag();

				if (item.IncludeVAT)
				{
					html.Write(space);
					html.AddAttribute(HtmlTextWriterAttribute.Class, "vat-included");
					html.RenderBeginTag(HtmlTextWriterTag.Span);
					html.Write(Config<Core.Web.Constants.UI.UI>.Current.VatIncludedText);
					html.RenderEndTag();
				}
			}
			else
			{
				html.Write(nbsp);
			}
			html.RenderEndTag();
		}

		/// <summary>
		/// Digital items and sub-items show the quantity as plain text. Other items get a text
		/// input named by quantityID(item) holding the current quantity. The five end tags close
		/// span, dt, dl, div and td, in that order.
		/// </summary>
		private void RenderBasketQuantityCell(IOrderItem item, HtmlTextWriter html, Func<IOrderItem, string> quantityID, bool isSubItem)
		{
			html.RenderBeginTag(HtmlTextWriterTag.Td);
			html.AddAttribute(HtmlTextWriterAttribute.Class, "FormRow Alloyed");
			html.RenderBeginTag(HtmlTextWriterTag.Div);

			html.RenderBeginTag(HtmlTextWriterTag.Dl);
			html.RenderBeginTag(HtmlTextWriterTag.Dt);
			html.AddAttribute(HtmlTextWriterAttribute.Class, "InputLine InputLineSize-AAAA");
			html.RenderBeginTag(HtmlTextWriterTag.Span);
			if (item.IsDigital || isSubItem)
			{
				html.Write(item.Quantity);
			}
			else
			{
				html.Text(quantityID(item), item.Quantity.ToString());
			}
			html.RenderEndTag();
			html.RenderEndTag();
			html.RenderEndTag();

			html.RenderEndTag();
			html.RenderEndTag();
		}

		/// <summary>
		/// The three-argument form prepares the content; callers pass false for numbers, money and
		/// nbsp so these skip the text processing.
		/// </summary>
		private void RenderTd(HtmlTextWriter html, string className, string content)
		{
			RenderTd(html, className, content, true);
		}

		private void RenderTd(HtmlTextWriter html, string className, string content, bool prepare)
		{
			html.AddAttribute(HtmlTextWriterAttribute.Class, className);
			html.RenderBeginTag(HtmlTextWriterTag.Td);
			string txt;
			if (prepare)
			{
				// ShrinkText receives 30 as its limit after FormatText has run.
				txt = TextUtility.ShrinkText(TextUtility.FormatText(content), 30);
			}
			else
			{
				txt = content;
			}
			// Written as is rather than encoded, so nbsp and the formatted money reach the page as
			// markup.
			html.Write(txt);
			html.RenderEndTag();
		}
	}
}
