/*
 * Represents a currency row and builds a display template from its symbol, side and spacing. The
 * symbol, spacing and SymbolIsBeforeValue setters raise the updateTemplate flag. CurrencyTemplate
 * rebuilds through BuildCurrencyTemplate only when that flag is set, then clears it, so repeated
 * reads reuse the cached string. SymbolPosition is a computed view over SymbolIsBeforeValue, and
 * Factory hands out CurrencyService.Instance.
 */
using norteNia.DAL.Attributes;
using Core.DBO.Config.Currencies;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Currency;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Service.Currencies;
using norteNia.Validation.Attributes;
using System;
using System.Text;

namespace Core.DBO.Entity.Currencies
{
	/// <summary>
	/// Entity for Currencies.
	/// </summary>
	[Table("Currencies", EntityTitle = "Currency")]
	public class Currency : DBBusinessObject<Currency>, ICurrencyInfo
	{
		#region Properties

		public const string PCurrencyID = "CurrencyID";
		
		private Nullable<int> currencyID;
		[PrimaryKey, DisplayName("Currency ID"), Column]
		public Nullable<int> CurrencyID {
			get {
				return currencyID;
			}
			set {
				currencyID = value;
			}
		}
		
		public const string PCurrencyCode = "CurrencyCode";
		
		private String currencyCode;
		[DisplayName("Currency Code"), Column]
		[RequiredValidator (OrderNumber = 1), StringRangeLengthValidator (MaxLength = 3, MinLength = 3, OrderNumber = 2), UniqueValidator (OrderNumber = 3)]
		public String CurrencyCode {
			get {
				return currencyCode;
			}
			set {
				currencyCode = value;
			}
		}
		
		public const string PName = "Name";
		
		private String name;
		[DisplayName(PName), Column]
		[RequiredValidator (OrderNumber = 1), StringMaxLengthValidator (MaxLength = 50, OrderNumber = 2)]
		public String Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		
		public const string PDescription = "Description";
		
		private String description;
		[DisplayName("Description"), Column]
		[StringMaxLengthValidator (MaxLength = 255, OrderNumber = 1)]
		public String Description {
			get {
				return description;
			}
			set {
				description = value;
			}
		}
		
		private Boolean isDebugObject;
		[DisplayName("IsDebugObject"), Column]
		public override Boolean IsDebugObject {
			get {
				return isDebugObject;
			}
			set {
				isDebugObject = value;
			}
		}
		
		public const string PSymbolIsBeforeValue = "SymbolIsBeforeValue";
		
		private Boolean symbolIsBeforeValue;
		[DisplayName("Symbol Is Before Value"), Column]
		public Boolean SymbolIsBeforeValue {
			get {
				return symbolIsBeforeValue;
			}
			set {
				symbolIsBeforeValue = value;
				// Marks the cached template stale so the next CurrencyTemplate read rebuilds it.
				updateTemplate = true;
			}
		}
		
		public const string PSymbolPosition = "SymbolPosition";
		
		/// <summary>
		/// Has no Column, so it is not stored; it derives from SymbolIsBeforeValue. Assigning any
		/// value other than Before stores false and reads back as After.
		/// </summary>
		public CurrencySymbolPosition SymbolPosition {
			get {
				if (!SymbolIsBeforeValue)
					return CurrencySymbolPosition.After;
				return CurrencySymbolPosition.Before;
			}
			set {
				SymbolIsBeforeValue = value == CurrencySymbolPosition.Before;
			}
		}
		
		public const string PCurrencySymbol = "CurrencySymbol";
		
		private String currencySymbol;
		[DisplayName("Currency Symbol")]
		[RequiredValidator(OrderNumber = 1), StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2), UniqueValidator(OrderNumber = 3)]
		[Column]
		public String CurrencySymbol {
			get {
				return currencySymbol;
			}
			set {
				currencySymbol = value;
				updateTemplate = true;
			}
		}
		
		public const string PSpacesNumber = "SpacesNumber";
		
		private Int32 spacesNumber;
		/// <summary>
		/// Allowed range is 0 to 5 spaces. The builder loops this many times, so 0 puts the symbol
		/// right against the number.
		/// </summary>
		[RequiredValidator (OrderNumber = 1), DisplayName("Spaces Number")]
		[RangeValueValidator (0, 5, OrderNumber = 2)]
		[Column]
		public Int32 SpacesNumber {
			get {
				return spacesNumber;
			}
			set {
				spacesNumber = value;
				updateTemplate = true;
			}
		}
		
		private string currencyTemplate;
		public String CurrencyTemplate {
			get {
				// Setters of CurrencyCode, Name and Description leave the flag alone, since the
				// template does not use them.
				if (updateTemplate) {
					currencyTemplate = BuildCurrencyTemplate ();
					updateTemplate = false;
				}
				return currencyTemplate;
			}
		}
		#endregion

		#region Private Members

		/// <summary>
		/// Starts true so the first CurrencyTemplate read builds the string even if no setter has
		/// run.
		/// </summary>
		private bool updateTemplate = true;
		private string BuildCurrencyTemplate ()
		{
			StringBuilder sb = new StringBuilder ();
			// Example: symbol "$" with SpacesNumber 2 before the value gives "$  {0}". After the
			// value, the same settings give "{0}  $". The {0} marks where the amount goes.
			if (SymbolPosition == CurrencySymbolPosition.Before) {
				sb.Append (CurrencySymbol);
				for (int i = 0; i<SpacesNumber; i++) {
					sb.Append (" ");
				}
				sb.Append ("{0}");

			}
			else {
				sb.Append ("{0}");
				for (int i = 0; i<SpacesNumber; i++) {
					sb.Append (" ");
				}
				sb.Append (CurrencySymbol);

			}
			return sb.ToString ();
		}

		#endregion

		#region Static

		/// <summary>
		/// Great Britain Pound currency object.
		/// </summary>
		public static Currency GBP {
			get {
				// Builds a fresh instance on each read, with no CurrencyID set. Its object
				// initializer runs the setters, so the template is marked stale and renders as the
				// symbol directly followed by {0}.
				return new Currency {
					CurrencyCode = "GBP",
					CurrencySymbol = "₤",
					SpacesNumber = 0,
					SymbolPosition = CurrencySymbolPosition.Before,
					Name = "Great Britain Pound"
				};
			}
		}
		#endregion

		#region Overriden

		public override IBaseEntityConfig Config {
			get {
				return Config<CurrencyConfig>.Current;
			}
		}
		
		public override Factory<Currency> Factory {
			get {
				return CurrencyService.Instance;
			}
		}
		
		public override string ToString ()
		{
			return Name;
		}
		
		#endregion
	}
}
