using System.Web;

using norteNia.Core.Config.Constants;
using norteNia.Core.Format;

namespace Core.DataMapping.Export.Excel {
	/// <summary>
	/// Represents an application format information provider.
	/// </summary>
	public class ExcelFormatProvider : DefaultFormatProvider {
		
		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ExcelFormatProvider"/> class.
		/// </summary>
		public ExcelFormatProvider() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExcelFormatProvider"/> class.
		/// </summary>
		/// <param name="cultureName">Name of the culture.</param>
		public ExcelFormatProvider(string cultureName) : base(cultureName) {}
		
		#endregion

		#region Overrides

		/// <summary>
		/// Gets the date time format.
		/// </summary>
		public override string DateTimeFormat {
			// Formats come from the data mapping configuration rather than the culture, so
			// exported dates follow one configured pattern.
			get { return Config<DataMappingConfig>.Current.DateTimeFormat; }
		}

		/// <summary>
		/// Gets the date format.
		/// </summary>
		public override string DateFormat {
			get { return Config<DataMappingConfig>.Current.DateFormat; }
		}

		#endregion
	}
}
