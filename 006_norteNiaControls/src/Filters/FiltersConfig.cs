using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Filters
{
    /// <summary>
    /// Field values are defaults and may be overridden by the XML file.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/FiltersConfig.xml")]
    public class FiltersConfig : Config<FiltersConfig>
    {
        #region Fields
        #region Public

        /// <summary>
        /// Represents a key name for storing filter values in session
        /// </summary>
        public string ValueSessionKey = "Value";

        /// <summary>
        /// Represents the class name of filter area
        /// </summary>
        public string FilterAreaCssClass = "form-columns label-90";
        
        /// <summary>
        /// Represents the CSS class name for buttons
        /// </summary>
        public string ButtonsCssClass = "button button-fleft";
        
        /// <summary>
        /// Represents the javaScript code for mouse over button
        /// </summary>
        public string ButtonMouseOverScript = "norteNia.Core.addClass(this, 'over');";
        
        /// <summary>
        /// Represents the javaScript code for mouse out of button 
        /// </summary>
        public string ButtonMouseOutScript = "norteNia.Core.removeClass(this, 'over');";

        public string DateRangeErrorMessage = "Please make sure that the \"To\" date is later than the \"From\" date";

        /// <summary>
        /// Represents the css class for filter date range control
        /// </summary>
        public string DateRangeWidth = "filter-date-range-250";

        /// <summary>
        /// Represents a CSS class for a date textbox
        /// </summary>
        public string DateRangeTextBox = "text-field date-input";

        /// <summary>
        /// Represents the class name of invalid filter
        /// </summary>
        public string InvalidFilterTitleClass = "FieldError";

        /// <summary>
        /// Represents the class name of valid filter
        /// </summary>
        public string ValidFilterTitleClass = "line-label";

        /// <summary>
        /// Represents the class name of invalid advanced filter
        /// </summary>
        public string InvalidAdvancedFilterTitleClass = "FieldError";

        /// <summary>
        /// Represents the class name of valid advanced filter
        /// </summary>
        public string ValidAdvancedFilterTitleClass = "label";

        /// <summary>
        /// Represents the class name for filter item
        /// </summary>
        public string FilterItemClass = "grid-area-filter-item";

        /// <summary>
        /// Represents the class name for advanced filter item
        /// </summary>
        public string AdvancedFilterItemClass = "control";

        /// <summary>
        /// Represents the class name for buttons area
        /// </summary>
        public string ButtonsAreaClass = "grid-area-filter-item";

        /// <summary>
        /// Represents the class name for AdvancedButton
        /// </summary>
        public string AdvancedButtonClass = "link-advanced";

        /// <summary>
        /// Represents a script for initializing filter area
        /// </summary>
        public string FiltersAreaInitializationScript =
            @"$(function(){{
                                        $('#{0}').makeCollapsable({{resizablePanel:'#{1}'}}, {{openClass:'', isExpanded: {2}, key: '{3}'}});
                                        }});";

        /// <summary>
        /// Represents a script ID for initialize filter area
        /// </summary>
        public string FiltersAreaInitializationScriptID = "PageTitleInitialization";

        /// <summary>
        /// Represents a part of ID for advanced button
        /// </summary>
        public string AdvancedButtonID = "AdvancedButton";

        /// <summary>
        /// Represents a part of ID for advanced filters area
        /// </summary>
        public string AdvancedFiltersAreaID = "AdvancedFiltersArea";

        /// <summary>
        /// User for ID creation
        /// </summary>
        public string ItemsDelimiter = "_";

        /// <summary>
        /// Advanced search area CSS
        /// </summary>
        public string AdvancedFiltersAreaClass = "advanced-search";

        /// <summary>
        /// Delimiter for advanced search area
        /// </summary>
        public string AdvancedFiltersAreaDelimiterClass = "line-divider"; 

        /// <summary>
        /// Placeholder 0 is the advanced button id.
        /// </summary>
        public string StateFieldNameTemplate = "{0}state";

        public string DateButtonCssClass = "ico-calendar-filter";

        public string ClearButtonCssClass = "ico-calendar-clear-filter";

        public string FiltersStateKey = "FiltersState";
        
        #endregion
        #endregion
    }
}
