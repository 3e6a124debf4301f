/*
 * Records an exchange rate between a source and a destination currency, when it was last updated
 * and how it is updated. Both currency references point at the Currencies table, joined twice
 * under different aliases, and RateUpdateType links to RateUpdateTypes. All three relations use
 * inner joins and are required. Config and Factory route to CurrencyRateConfig and
 * CurrencyRateService.Instance.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Validation.Attributes;
using System;
using Core.DBO.Config.Currencies;
using Core.DBO.Service.Currencies;

namespace Core.DBO.Entity.Currencies
{
	/// <summary>
	/// Entity for CurrencyRates.
	/// </summary>
	[Table ("CurrencyRates", EntityTitle = "Currency Rate")]
	public class CurrencyRate : DBBusinessObject<CurrencyRate>
	{
		#region Properties
		
		public const string PCurrencyRateID = "CurrencyRateID";
		
		private Nullable<int> currencyRateID;
		[Column, PrimaryKey]
		public Nullable<int> CurrencyRateID {
			get {
				return currencyRateID;
			}
			set {
				currencyRateID = value;
			}
		}		
		
		public const string PSourceCurrency = "SourceCurrency";
		/// <summary>
		/// Dotted path from this rate through SourceCurrency to that currency's CurrencyID.
		/// </summary>
		public const string PSourceCurrencyID = "SourceCurrency.CurrencyID";
		
		private Currency sourceCurrency;
		/// <summary>
		/// The SourceCurrencies alias keeps this join apart from the DestinationCurrencies join, so
		/// both joins on the same Currencies table can appear in one query.
		/// </summary>
		[ManyToOneRelation ("SourceCurrencyID", "CurrencyID", "Currencies", "CurrencyID", JoinType = JoinTypes.InnerJoin, MainTableAlias = "SourceCurrencies"), RequiredValidator]
		public Currency SourceCurrency {
			get {
				return sourceCurrency;
			}
			set {
				sourceCurrency = value;
			}
		}
		
		public const string PDestinationCurrency = "DestinationCurrency";
		public const string PDestinationCurrencyID = "DestinationCurrency.CurrencyID";
		
		private Currency destinationCurrency;
		[RequiredValidator, ManyToOneRelation ("DestinationCurrencyID", "CurrencyID", "Currencies", "CurrencyID", JoinType = JoinTypes.InnerJoin, MainTableAlias = "DestinationCurrencies")]
		public Currency DestinationCurrency {
			get {
				return destinationCurrency;
			}
			set {
				destinationCurrency = value;
			}
		}
		
		public const string PExchangeRate = "ExchangeRate";
		
		private Decimal exchangeRate;
		/// <summary>
		/// Required, with a lower bound of 0 set by MinValueValidator. Decimal keeps the rate free
		/// of binary rounding.
		/// </summary>
		[DisplayName ("Exchange Rate"), Column, RequiredValidator, MinValueValidator (0)]
		public Decimal ExchangeRate {
			get {
				return exchangeRate;
			}
			set {
				exchangeRate = value;
			}
		}
		
		public const string PLastUpdateTime = "LastUpdateTime";
		
		private DateTime lastUpdateTime;
		/// <summary>
		/// A non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
		/// </summary>
		[DisplayName ("Last Update Time"), RequiredValidator, Column]
		public DateTime LastUpdateTime {
			get {
				return lastUpdateTime;
			}
			set {
				lastUpdateTime = value;
			}
		}
		
		public const string PRateUpdateType = "RateUpdateType";
		
		private RateUpdateType rateUpdateType;
		/// <summary>
		/// Sets no MainTableAlias; RateUpdateTypes is joined only once here.
		/// </summary>
		[ManyToOneRelation ("RateUpdateTypeID", "RateUpdateTypeID", "RateUpdateTypes", "RateUpdateTypeID", JoinType = JoinTypes.InnerJoin), RequiredValidator]
		public RateUpdateType RateUpdateType {
			get {
				return rateUpdateType;
			}
			set {
				rateUpdateType = value;
			}
		}
		
		public const string PIsDebugObject = "IsDebugObject";
		
		private Boolean isDebugObject;
		[Column]
		public override Boolean IsDebugObject {
			get {
				return isDebugObject;
			}
			set {
				isDebugObject = value;
			}
		}
		#endregion
   		
		#region Overriden
		
		public override IBaseEntityConfig Config {
			get {
				return Config<CurrencyRateConfig>.Current;
			}
		}
		
		public override Factory<CurrencyRate> Factory {
			get {
				return CurrencyRateService.Instance;
			}
		}
		
		#endregion
	}     
}
