/*
 * Keeps the postback strings as public fields whose initial values are defaults, read through the
 * XmlConfigProvider bound to Config/Web/Actions.xml. Patterns and templates come in pairs that
 * must stay in step: formatting a template gives an argument that its pattern matches. For
 * example, DeleteItemTemplate with -3 gives "DeleteItem-3", which DeleteItemPattern matches with
 * index "-3".
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    /// <summary>
    /// Postback actions of the site's controls. A pattern is the regular expression a handler is
    /// registered with; its named groups come back as the handler's arguments. A template builds,
    /// with string.Format, the postback argument that the pattern matches.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/Actions.xml")]
    public class Actions : norteNia.Core.Config.Constants.Config<Actions>
    {
        /// <summary>
        /// Name of the group that carries an item's index or id.
        /// </summary>
        public string IndexActionParameter = "index";

        /// <summary>
        /// Name of the group that carries a gift voucher's code.
        /// </summary>
        public string CodeParam = "code";

        /// <summary>
        /// Allows only digits with no minus sign, so this pair carries only non-negative indexes;
        /// "ActionsPanel-1" does not match.
        /// </summary>
        public string ActionsPanelActionPattern = "ActionsPanel(?<index>\\d+)";
        public string ActionsPanelActionTemplate = "ActionsPanel{0}";

        /// <summary>
        /// The optional minus sign lets negative indexes through, so "CheckItem-1" matches with
        /// index "-1".
        /// </summary>
        public string DeleteItemPattern = "DeleteItem(?<index>(-)?\\d+)";
        public string DeleteItemTemplate = "DeleteItem{0}";
        public string CheckItemPattern = "CheckItem(?<index>(-)?\\d+)";
        public string CheckItemTemplate = "CheckItem{0}";

        /// <summary>
        /// The code group takes everything after the name, as long as it is at least one character,
        /// so a code may contain any characters.
        /// </summary>
        public string CancelVoucherPattern = "CancelVoucher(?<code>.+)";

        public string Logout = "Logout";
        public string Search = "Search";
        public string Filter = "Filter";
        public string Save = "Save";
        public string Clear = "Clear";
        public string Close = "Close";
        public string Test = "Test";
        public string NextStep = "NextStep";
        public string PreviousStep = "PreviousStep";
        public string RestoreDefaultLogo = "RestoreDefaultLogo";
        /// <summary>
        /// It has no named group, so its handler receives no values from the argument.
        /// </summary>
        public string FilesUploadActionPattern = "FilesUpload";

        #region Grid columns (the id group is the row's item id)

        /// <summary>
        /// These patterns name their group "id" rather than IndexActionParameter's "index", so
        /// their handlers must read the "id" key.
        /// </summary>
        public string CategoryUpActionPattern = "CategoryUp(?<id>(-)?\\d+)";
        public string CategoryUpActionTemplate = "CategoryUp{0}";
        public string CategoryDownActionPattern = "CategoryDown(?<id>(-)?\\d+)";
        public string CategoryDownActionTemplate = "CategoryDown{0}";
        public string ChangeAutoCompletionStatusActionPattern = "ChangeAutoCompletionStatus(?<id>(-)?\\d+)";
        public string ChangeAutoCompletionStatusActionTemplate = "ChangeAutoCompletionStatus{0}";
        public string ChangeIsPreviewStatusActionPattern = "ChangeIsPreviewStatus(?<id>(-)?\\d+)";
        public string ChangeIsPreviewStatusActionTemplate = "ChangeIsPreviewStatus{0}";
        public string ChangeSiteOptionActionPattern = "ChangeSiteOption(?<id>(-)?\\d+)";
        public string ChangeSiteOptionActionTemplate = "ChangeSiteOption{0}";
        public string EditRelatedCategoriesActionPattern = "EditRelatedCategories(?<id>(-)?\\d+)";
        public string EditRelatedCategoriesActionTemplate = "EditRelatedCategories{0}";
        public string SetDefaultActionPattern = "SetDefault(?<id>(-)?\\d+)";
        public string SetDefaultActionTemplate = "SetDefault{0}";
        public string SetMainActionPattern = "SetMain(?<id>(-)?\\d+)";
        public string SetMainActionTemplate = "SetMain{0}";

        #endregion

        #region Site map export (the id group is the number of the site map file)

        public string UpdateSitemap = "UpdateSitemap";
        /// <summary>
        /// Needs at least one digit after the name, so the bare UpdateSitemap and
        /// UpdateSitemapIndex arguments never match it. DeleteSitemap's pattern works the same way
        /// against DeleteSitemap and DeleteSitemapIndex.
        /// </summary>
        public string UpdateSitemapActionPattern = "UpdateSitemap(?<id>\\d+)";
        public string UpdateSitemapIndex = "UpdateSitemapIndex";
        public string DeleteSitemap = "DeleteSitemap";
        public string DeleteSitemapActionPattern = "DeleteSitemap(?<id>\\d+)";
        public string DeleteSitemapIndex = "DeleteSitemapIndex";

        #endregion
    }
}
