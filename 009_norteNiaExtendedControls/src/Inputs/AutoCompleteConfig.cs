/*
 * Holds defaults for wiring the jQuery autocomplete plugin, loaded through the XML config provider
 * from the named file. AutoCompleteScript is a String.Format template where {0} is a client
 * element id and {1} the suggestion URL; doubled braces become literal JavaScript braces.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Attributes;

namespace norteNia.ExtendedControls.Inputs
{
    /// <summary>
    /// Autocomplete configuration.
    /// </summary>
	[ConfigProvider(typeof(XmlConfigProvider), "Config/Controls/AutoCompleteConfig.xml")]
	public class AutoCompleteConfig : Config<AutoCompleteConfig>
	{
		public string AutoCompleteScriptFileName = "Files/js/jQuery/jquery.autocomplete.js";

		/// <summary>
		/// Asks for suggestions after 2 typed characters and a 10 ms delay and shows at most 10
		/// items; selectItem, findValue and htmlEncode are referenced by name, so page scripts must
		/// define them.
		/// </summary>
		public string AutoCompleteScript = @"$(function() {{
        	                                        $('#{0}').autocomplete('{1}', {{
                                                    delay:10,
                                                    minChars:2,
                                                    matchSubset:1,
                                                    autoFill:true,
                                                    matchContains:1,
                                                    cacheLength:10,
                                                    selectFirst:true,
                                                    maxItemsToShow:10,
                                                    onItemSelect:selectItem,
                                                    onFindValue:findValue,
                                                    formatItem:function(row) {{ return htmlEncode(row[0]) }}
                                                  }});
                                                }});";

        /// <summary>
        /// Formatting with "City" gives the script key "CityInitialization".
        /// </summary>
        public string ScriptNameTemplate = "{0}Initialization";
    }
}
