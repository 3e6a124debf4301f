/*
 * Default settings for the tab control: CSS classes, element IDs and client script patterns. The
 * ConfigProvider attribute names XmlConfigProvider with a relative XML path as the settings source
 * for Config<TabsConfig>, whose Current instance TabItem reads for its default CSS classes.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Tabs
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/TabsConfig.xml")]
	public class TabsConfig : Config<TabsConfig>
	{
		/// <summary>
		/// Takes one argument, the client variable name; the script reads tabConstants and
		/// widthConstants, so the two constants scripts must run before it.
		/// </summary>
		public string TabInitializationScriptPattern = "{0} = new norteNia.Controls.TabContainer(tabConstants, widthConstants);";
		/// <summary>
		/// String.Format pattern with nine slots: doubled braces become literal braces of the
		/// object literal, string slots are quoted, and slots 5, 6 and 8 are emitted bare as
		/// numbers or booleans.
		/// </summary>
		public string TabConstantsScriptPattern = "tabConstants = {{scrollableAreaID : '{0}',\r\n                        unscrollableAreaID : '{1}',\r\n                        rightScrollerID: '{2}',\r\n                        leftScrollerID: '{3}',\r\n                        scrollableAreaShiftHiddenFieldID: '{4}',\r\n                        pixelsScrolledPerTimeInterval: {5},\r\n                        timeIntervalForScrolling: {6},\r\n                        disabledScrollerCssClass: '{7}',\r\n                        hideScrollerButtonsIfScrollableAreaIsSmall: {8}}};";
		/// <summary>
		/// Two bare slots, both written unquoted as script values.
		/// </summary>
		public string WidthConstantsScriptPattern = "widthConstants = {{scrollableAreaWidthIsEstimated: {0},\r\n                        explicitlyDefinedWidthPriorityIsHigherThanClientWidthPriority : {1}}};";
		public string TabInitializationScriptID = "TabInitializationScriptID";
		public string TabConstantsScriptID = "TabConstantsScriptID";
		public string WidthConstantsScriptID = "WidthPrioritiesScriptID";
        public string ActiveTabSessionKey = "ActiveTab";
        public string ContentCssClass = "";
        public string ActiveItemCssClass = "act";
        public string WholeControlCssClass = "tab-area flo";
        public string DisabledItemCssClass = "disabled";
        public string ItemCssClass = "";
        public string UnscrollableAreaCssClass = "bodyTab";
        public string ScrollableAreaCssClass = "tabs";
        public string LeftScrollerAreaCssClass = "goLeft";
        public string RightScrollerAreaCssClass = "goRight";
        public string DisabledScrollerCssClass = "noAct";
        /// <summary>
        /// Slot 0 is the width and slot 1 the left offset, both in pixels.
        /// </summary>
        public string ScrollableAreaStyle = "width: {0}px; left: {1}px;";

        /// <summary>
        /// Each scrolling pattern takes the client variable name of the tab container object.
        /// </summary>
        public string StartScrollingToTheLeftScriptPattern = "javascript: {0}.startScrollingToTheLeft();";
        public string StartScrollingToTheRightScriptPattern = "javascript: {0}.startScrollingToTheRight();";
        public string StopScrollingScriptPattern = "javascript: {0}.stopScrolling();";

        public string TabContainerObjectSuffix = "_tabContainer";
        public string ItemsDelimeter = "_";

        public string ScrollableAreaID = "bodyTabScroll";
        public string UnscrollableAreaID = "bodyTab";
        public string ScrollableAreaShiftHiddenFieldID = "shiftHiddenField";
        public string ScrollableAreaShiftHiddenFieldName = "shiftHiddenField";
        public string RightScrollerID = "rightScrollerID";
        public string LeftScrollerID = "leftScrollerID";
	}
}
