/*
 * Default settings for a grid control, read through Config<GridConfig>.Current. They cover
 * postback action templates with matching regular expressions, stored-value key names, CSS
 * classes, icon paths and message text. Each template's {0} takes an item ID that the paired
 * pattern captures again under the group named by ItemClickActionIDKey. For ID 42, "Delete{0}"
 * gives "Delete42" and "Delete(?<id>(-)?\d+)" captures "42"; the optional minus lets NewItemID
 * produce a matching "StartEdit-1".
 */
using System.Xml.Serialization;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Collections.Config
{
    [XmlRoot("config")]
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Controls/GridConfig.xml")]
    public class GridConfig : Config<GridConfig>
    {
        /// <summary>
        /// Inserts three values as single-quoted arguments to deleteConfirmation and returns from
        /// the handler when it yields false.
        /// </summary>
        public string DeleteConfimationScriptPattern = "javascript:if (!deleteConfirmation('{0}', '{1}', '{2}')) return;";

        public string SelectedItemsPrefix = "SI";
        public string TitleControlPrefix = "TC";
        public string ChangeSortPrefix = "CS";
        /// <summary>
        /// Captures a column name of word characters and spaces after the "CS" prefix into the
        /// group named by ChangeSortActionColumnKey.
        /// </summary>
        public string ChangeSortActionPattern = "CS(?<column>(\\w|\\s)+)";
        public string ChangeSortActionColumnKey = "column";

        public string ItemClickActionTemplate = "IC{0}";
        public string ItemClickActionPattern = "IC(?<id>(-)?\\d+)";
        public string StartEditActionTemplate = "StartEdit{0}";
        public string StartEditActionPattern = "StartEdit(?<id>(-)?\\d+)";
        public string CancelActionTemplate = "Cancel{0}";
        public string CancelActionPattern = "Cancel(?<id>(-)?\\d+)";
        public string SaveActionTemplate = "Save{0}";
        public string SaveActionPattern = "Save(?<id>(-)?\\d+)";
        public string DetailsActionTemplate = "Details{0}";
        public string DetailsActionPattern = "Details(?<id>(-)?\\d+)";
        public string DeleteActionTemplate = "Delete{0}";
        public string DeleteActionPattern = "Delete(?<id>(-)?\\d+)";
        public string ColumnClickActionTemplate = "ColumnClick{0}";
        public string ColumnClickActionPattern = "ColumnClick(?<id>(-)?\\d+)";
        public string ItemClickActionIDKey = "id";

        public string ItemsToDelete = "ITD";
        public string ItemTitle = "IT";
        /// <summary>
        /// A three-character separator string; joining "1" and "2" with it gives "1$_$2".
        /// </summary>
        public string ItemsToDeleteDelimeter = "$_$";
        public string CheckAll = "CA";

        public string CountSessionKey = "Count";
        public string PageSizeSessionKey = "PageSize";
        public string CurrentPageSessionKey = "CurrentPage";
        public string ConditionSessionKey = "Condition";
        public string OrderSessionKey = "Order";
        public string ItemsSessionKey = "Items";
        public string LevelsSessionKey = "Levels";
        public string GroupedItemsSessionKey = "GroupedItems";
        public string EditedItemsSessionKey = "EditedItems";
        public string DisabledItemsSessionKey = "DisabledItems";
        public string ActiveItemViewStateKey = "ActiveItem";
        public string SortColumnSessionKey = "SortColumn";
        public string SortDirectionsSessionKey = "SortDirections";

        public string CssClass = "grid";
        public string HeaderCssClass = "header";
        public string ActiveRowCssClass = "";
        public string ActiveRowMouseOverCssClass = "over";
        public string AlternativeRowCssClass = "";
        public string InactiveRowCssClass = "";
        public string InactiveRowMouseOverCssClass = "over";

        public string UpIcon = "admin/Files/images/controls/list/up.gif";
        public string DownIcon = "admin/Files/images/controls/list/down.gif";
        public string HeaderColumnPostfix = "Header";

        public string AscendingImageAlt = "Ascending";
        public string DescendingImageAlt = "Descending";

        public string GridViewInplaceValidationGroupPrefix = "Grid";

        /// <summary>
        /// Negative, so it stays apart from positive IDs and still matches the (-)? in the action
        /// patterns.
        /// </summary>
        public int NewItemID = -1;

        public string GroupRowCssClass = "group-row";
        public string PaddingColumnCssClass = "padding-column";

        public string DefaultCursorStyle = "cursor: default;";

        public string ActionColumnsHeaderCssClass = "";
        /// <summary>
        /// HTML non-breaking space entity, so the action column header cell is not empty.
        /// </summary>
        public string ActionColumnsHeader = "&nbsp;";
        public string ActionColumnsTableDataCssClass = "buttons nowrap";

        /// <summary>
        /// {0} and {1} fill the message; the source escapes leave \' and \n in the string, which
        /// suits a single-quoted JavaScript literal.
        /// </summary>
        public string DeleteItemConfirmationMessageTemplate = "You are trying to delete the {0} \\'{1}\\'. \\n\\nAre you sure you wish to continue?";

        #region Defaults

        public string BlankImagePath = "admin/Files/images/spacer.gif";
        #endregion
    }
}
