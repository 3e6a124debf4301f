/*
 * Describes how a currency rate gets updated, keyed by a RateUpdateTypeID that is declared as not
 * an identity. IsManual compares that id with Static.RateUpdateTypes.Manual, so stored ids have to
 * match those values for the check to hold.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using System;
using Core.DBO.Config.Currencies;

namespace Core.DBO.Entity.Currencies
{
	/// <summary>
	/// Entity for Rate Update Types.
	/// </summary>
	[Table ("RateUpdateTypes", EntityTitle = "Rate Update Type", IsDebugable = false)]
	public class RateUpdateType : DBBusinessObject<RateUpdateType>
	{
		#region Properties
		
		public const string PRateUpdateTypeID = "RateUpdateTypeID";
		
		private Nullable<int> rateUpdateTypeID;
		[Column, DisplayName ("Rate Update Type ID"), PrimaryKey(IsIdentity = false)]
		public Nullable<int> RateUpdateTypeID {
			get {
				return rateUpdateTypeID;
			}
			set {
				rateUpdateTypeID = value;
			}
		}
		
		public const string PName = "Name";
		
		private String name;
		[DisplayName ("Name"), RequiredValidator (OrderNumber = 1), Column, StringMaxLengthValidator (MaxLength = 50, OrderNumber = 2)]
		public String Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}

		/// <summary>
		/// Determines whether rate updated type is manual
		/// </summary>
		public bool IsManual {
			get {
				// The lifted comparison gives false when RateUpdateTypeID is null, and also for
				// any id other than the Manual value.
				return RateUpdateTypeID == (int)Static.RateUpdateTypes.Manual;
			}
		}
		#endregion

		#region Overriden
        
		public override IBaseEntityConfig Config {
			get {
				return Config<RateUpdateTypeConfig>.Current;
			}
		}
		
		#endregion
	}     
}
