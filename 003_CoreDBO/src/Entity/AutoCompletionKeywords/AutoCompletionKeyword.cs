/*
 * Stores one keyword text for auto-completion together with an enabled flag and a debug marker. It
 * supplies its settings object through Config<AutoCompletionKeywordConfig>.Current. Each property
 * is a plain field-backed column with no logic in its accessors.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using Core.DBO.Config.AutoCompletionKeywords;
using System;


namespace Core.DBO.Entity.AutoCompletionKeywords
{
	[Table ("AutoCompletionKeywords", EntityTitle = "Autocomplete Keyword")]
    public class AutoCompletionKeyword : DBBusinessObject<AutoCompletionKeyword>
    {
		#region Properties
      
        public const string PAutoCompletionKeywordID = "AutoCompletionKeywordID";
        
        private Nullable<int> autoCompletionKeywordID;
		[Column]
		[PrimaryKey]
		public Nullable<int> AutoCompletionKeywordID {
			get {
				return autoCompletionKeywordID;
			}
			set {
				autoCompletionKeywordID = value;
			}
		}
        
        public const string PText = "Text";
        
        private String text;
		/// <summary>
		/// Two rule sets apply. The default one requires Text and caps it at 100 characters, ranked
		/// 1 and 2. The Grid rule set repeats both checks and adds uniqueness, so duplicates are
		/// only checked under Grid.
		/// </summary>
		[UniqueValidator (RuleSet = "Grid")]
		[Column]
		[DisplayName (PText), RequiredValidator (OrderNumber = 1), StringMaxLengthValidator (MaxLength = 100, OrderNumber = 2), StringMaxLengthValidator (MaxLength = 100, RuleSet = "Grid"), RequiredValidator (RuleSet = "Grid")]
		public String Text {
			get {
				return text;
			}
			set {
				text = value;
			}
		}
        
        public const string PEnabled = "Enabled";
        
        private Boolean enabled;
		[Column, DisplayName (PEnabled)]
		public Boolean Enabled {
			get {
				return enabled;
			}
			set {
				enabled = value;
			}
		}

        public const string PIsDebugObject = "IsDebugObject";

        private bool isDebugObject;
		[DisplayName (PIsDebugObject), Column]
		public override Boolean IsDebugObject {
			get {
				return isDebugObject;
			}
			set {
				isDebugObject = value;
			}
		}
		#endregion

		/// <summary>
		/// Returns the raw field, so an unset Text gives null.
		/// </summary>
		public override string ToString ()
		{
			return text;
		}

		public override IBaseEntityConfig Config {
			get {
				return Config<AutoCompletionKeywordConfig>.Current;
			}
		}
    }
}
