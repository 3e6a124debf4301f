/*
 * Holds default captions, labels and tooltips for the controls as public string fields of a
 * Config<ControlConstants> class, the same generic configuration base that the tree view reads
 * through Config<T>.Current.
 */
#region using

using System.Linq;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

#endregion

namespace norteNia.Controls.Constants
{
    /// <summary>
    /// The attribute ties the class to XmlConfigProvider with a path template that contains a #{c}
    /// placeholder; the field initialisers are the values an instance starts with.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Controls/ControlConstants.xml")]
    public class ControlConstants : Config<ControlConstants>
    {
        #region Constants

        /// <summary>
        /// Title for paginator
        /// </summary>
        public string PaginatorTitle = "Page:";

        /// <summary>
        /// Text in dropdownList, caused tas packaging of all records in one list
        /// </summary>
        public string AllItemText = "All";

        /// <summary>
        /// Field caption for pagesizechanger control
        /// </summary>
        public string PageSizeChangerDefaultFieldViewText = "Items on page:";

        public string TabLeftScrollerTitle = "left";
        public string TabRightScrollerTitle = "right";

        public string FilterSearchButtonTitle = "Search";
        public string FilterClearButtonTitle = "Reset";
        public string FilterAdvancedButtonTitle = "Advanced";
        public string FilterDateRangeFromText = "from:";
        public string FilterDateRangeToText = "to:";
        public string FilterSearchTitle = "Search";
        public string FileUploadBrowseButtonTitle = "Browse";
        public string DropDownAllItemTitle = "All";
        public string ItemsCounterTotalTitle = "Total:";

        /// <summary>
        /// Tooltip texts for action column buttons, one field per action kind.
        /// </summary>
        public string ActionColumnDetailsToolTip = "Details";
        public string ActionColumnDeleteToolTip = "Delete";
        public string ActionColumnSetMainToolTip = "Set Main";
        public string ActionColumnMainToolTip = "Main";
        public string ActionColumnCancelToolTip = "Cancel";
        public string ActionColumnSaveToolTip = "Save";
        public string ActionColumnEditToolTip = "Edit";
        public string LookupFindButtonTitle = "Find";
        public string PageTitleToolTipText = "Tip: ";
        public string Never = "Never";

        /// <summary>
        /// Text to use in default item of Dropdownlist
        /// </summary>
        public string DropDownListDefaultItemText = "Please select";

        #endregion Constants
    }
}
