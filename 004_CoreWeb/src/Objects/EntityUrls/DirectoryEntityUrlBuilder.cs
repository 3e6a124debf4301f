/*
 * Four overrides supply the folder-style postfixes that AbstractEntityUrlBuilder appends when it
 * builds listing, editor, viewer and new-entity addresses. Each one reads its value from the
 * current EntityUrlsConfig on every call and keeps nothing between calls.
 */
using Core.Web.Objects.EntityUrls.Config;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.EntityUrls
{
    /// <summary>
    /// Builds addresses where each kind of page is a folder with its default page, e.g.
    /// "admin/orders/42/edit/default.aspx".
    /// </summary>
    public class DirectoryEntityUrlBuilder : AbstractEntityUrlBuilder
    {
        /// <summary>
        /// The listing postfix also ends the other three postfixes, so the parser checks for it
        /// last.
        /// </summary>
        protected override string GetClientListingUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.DirectoryEntityListingPostfix;
        }

        protected override string GetClientEditorUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.DirectoryEditEntityPostfix;
        }

        protected override string GetClientViewerUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.DirectoryViewEntityPostfix;
        }

        protected override string GetClientNewUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.DirectoryNewEntityPostfix;
        }
    }
}
