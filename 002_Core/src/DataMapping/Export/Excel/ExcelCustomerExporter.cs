/*
 * Turns Customer entities into spreadsheet XML rows for a worksheet whose name and header texts
 * come from CustomerMappingConfig. The Columns property lazily builds a fixed list of 22 headers.
 * WriteItem writes one row per customer with cells in that same order: identity and login details,
 * the profile address, contact numbers, advertisement source, then the main delivery address
 * fetched from AddressService. A missing town, county, country, advertisement source or delivery
 * address becomes an empty cell, so each row keeps all 22 positions.
 */
using System;
using System.Xml;
using System.Web;
using System.Collections.Generic;

using norteNia.Core.Format;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;

using Core.DBO.Static;
using Core.DBO.Service.Products;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Categories;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Regions;
using Core.DBO.Entity.Regions;

namespace Core.DataMapping.Export.Excel {
	/// <summary>
	/// Represents data exporter to XLS documents.
	/// </summary>
	public class ExcelCustomerExporter : ExcelEntityExporter<Customer> {

		#region Fields

		/// <summary>
		/// Header definitions, null until Columns is first read; after that the same list is
		/// returned for the life of this exporter.
		/// </summary>
		private List<ExcelColumnInfo> columns;

		#endregion

		#region Properties

		/// <summary>
		/// Gets configuration section.
		/// </summary>
		protected CustomerMappingConfig Mapping {
			// Read from Config<CustomerMappingConfig>.Current on every access rather than kept in
			// a field. It supplies the worksheet name, every header text and the text shown for
			// customers who never logged in.
			get { return Config<CustomerMappingConfig>.Current; }
		}
		
		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ExcelCustomerExporter"/> class.
		/// </summary>
		/// <param name="formatProvider">Number/date format information provider.</param>
		public ExcelCustomerExporter(IObjectFormatter formatProvider)
			: base(formatProvider) {
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Gets the name of worksheet.
		/// </summary>
		protected override string TableName {
			get { return Mapping.TableName; }
		}

		/// <summary>
		/// Gets the columns collection.
		/// </summary>
		protected override ICollection<ExcelColumnInfo> Columns {
			get {
				// Built on the first read, so header texts come from the configuration as it is at
				// that moment and later changes don't reach this exporter.
				if(columns == null) {
					InitializeColumns();
				}
				return columns;
			}
		}

		/// <summary>
		/// Writes the specified customer.
		/// </summary>
		/// <param name="writer">Xml writer.</param>
		/// <param name="item">A customer value.</param>
		protected override void WriteItem(XmlWriter writer,Customer item) {
			// Every row has a fixed height of 12.75, written in the culture-independent XML number
			// form the schema expects.
			writer.WriteStartElement(Row);
			writer.WriteAttributeString(Config.SpreadSheetNamespace, Height, Config.SpreadSheetSchema, XmlConvert.ToString(RowHeight));
			
			// Cells are written in exactly the order InitializeColumns adds headers, 22 in all.
			// Adding, removing or moving a cell here without the matching header shifts every
			// later value under the wrong column.
			WriteCell(writer, item.CustomerID, ExcelColumnType.Number);
			// Account and CustomerProfile are dereferenced without checks, so every exported
			// customer needs both.
			WriteCell(writer, item.Account.Login);
			WriteCell(writer, item.Account.Email);
			WriteCell(writer, item.CustomerProfile.Name);

			if(item.Account.LastLoginDate != null) {
				// A login date is formatted by FormatProvider and written with dateStyle as a
				// DateTime cell. With no date, the configured NeverLoggedIn text fills the same
				// column as a plain cell.
				WriteCell(writer, FormatProvider.FormatDateTime(item.Account.LastLoginDate), dateStyle, ExcelColumnType.DateTime);
			} else {
				WriteCell(writer, Mapping.NeverLoggedIn);
			}


			WriteCell(writer, item.CustomerProfile.Company);

			// Writes six cells, matching the Address1 to Country headers.
			WriteAddress(writer, item);

			WriteCell(writer, item.CustomerProfile.Phone);
			WriteCell(writer, item.CustomerProfile.Fax);
			WriteCell(writer, item.CustomerProfile.Mobile);

			// Gives an empty cell when the customer has no advertisement source, so the column is
			// still filled.
			WriteCell(writer, GetAdvertisementSource(item));
			// Writes the last six cells of the row.
			WriteDeliveryAddress(writer,item);

			writer.WriteEndElement();
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Initializes the columns.
		/// </summary>
		private void InitializeColumns() {
			columns = new List<ExcelColumnInfo>();

			// Only the ID column is narrower, at 30, and typed Number; the others are 150 wide,
			// and LastLoginDate is typed DateTime.
			columns.Add(new ExcelColumnInfo { Name = Mapping.ID, Width = 30, Type = ExcelColumnType.Number });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Login, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Email, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Name, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.LastLoginDate, Width = 150, Type = ExcelColumnType.DateTime });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Company, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Address1, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Address2, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Town, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.County, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Postcode, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Country, Width= 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Phone, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Fax, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Mobile, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.AdvertismentSource, Width= 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.DeliveryAddress1, Width= 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.DeliveryAddress2, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.DeliveryTown, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.DeliveryCounty, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.DeliveryPostcode, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.DeliveryCountry, Width = 150, Type = ExcelColumnType.String });
		}

		private void WriteAddress(XmlWriter writer, Customer item) {
			WriteCell(writer, item.CustomerProfile.Address);
			WriteCell(writer, item.CustomerProfile.Address2);
			// Town, county and country come through the profile's Town chain via the helpers
			// below, each giving an empty string where a link is missing. The postcode is read
			// from the profile itself.
			WriteCell(writer, GetTown(item));
			WriteCell(writer, GetCounty(item));
			WriteCell(writer, item.CustomerProfile.Postcode);
			WriteCell(writer, GetCountry(item));
		}

		private void WriteDeliveryAddress(XmlWriter writer, Customer item) {
			// One lookup per exported customer, by CustomerID, for the main delivery address only.
			Address deliveryAddress = AddressService.Instance.GetMainDeliveryAddress(item.CustomerID);
			if(deliveryAddress!=null) {
				WriteCell(writer, deliveryAddress.AddressLine1);
				WriteCell(writer, deliveryAddress.AddressLine2);
				WriteCell(writer, deliveryAddress.Town.Name);
				WriteCell(writer, deliveryAddress.Town.County.Name);
				WriteCell(writer, deliveryAddress.Postcode);
				WriteCell(writer, deliveryAddress.Town.County.Country.Name);
			} else {
				// With no delivery address, six empty cells stand in for the six delivery columns
				// so the row length still matches the header.
				WriteCell(writer, string.Empty);
				WriteCell(writer, string.Empty);
				WriteCell(writer, string.Empty);
				WriteCell(writer, string.Empty);
				WriteCell(writer, string.Empty);
				WriteCell(writer, string.Empty);
			}
		}

		private string GetAdvertisementSource(Customer customer) {
			string src = string.Empty;
			if(customer.AdvertisementSource!=null) {
				src = customer.AdvertisementSource.Title;
			}			
			return src;
		}

		private string GetTown(Customer customer) {
			string town = string.Empty;
			if(customer.CustomerProfile.Town != null) {
				town = customer.CustomerProfile.Town.Name;
			}
			return town;
		}

		private string GetCounty(Customer customer) {
			string county = string.Empty;
			// Town is checked before County, so a profile without a town yields an empty county
			// instead of an exception.
			if(customer.CustomerProfile.Town != null && customer.CustomerProfile.Town.County!=null) {
				county = customer.CustomerProfile.Town.County.Name;
			}
			return county;
		}

		private string GetCountry(Customer customer) {
			string country = string.Empty;
			// Each link from Town to County to Country is checked in turn; if any is null the
			// result is an empty string.
			if(customer.CustomerProfile.Town != null && customer.CustomerProfile.Town.County != null && customer.CustomerProfile.Town.County.Country!=null) {
				country = customer.CustomerProfile.Town.County.Country.Name;
			}
			return country;
		}
		#endregion

	}
}
