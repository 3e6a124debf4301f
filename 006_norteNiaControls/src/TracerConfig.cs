/*
 * Default CSS classes, caption and table ID for Tracer, supplied through Config<TracerConfig>; the
 * attribute names an XML file read by XmlConfigProvider as the settings source.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Attributes;

namespace norteNia.Controls
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/TracerConfig.xml")]
	public class TracerConfig : Config<TracerConfig>
	{
		public string AlternativeRowCssClass = "Alternative";

		public string BodyCssClass = "Body";

		public string CaptionCssClass = "Caption";

		public string CssClass = "Tracer";

		public string HeaderCssClass = "Header";

		public string Caption = "Trace Information:";

        public string TableID = "tracer-table";
	}
}
