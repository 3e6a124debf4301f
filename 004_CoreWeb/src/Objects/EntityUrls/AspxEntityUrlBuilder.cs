/*
 * Supplies the four page postfixes for AbstractEntityUrlBuilder from EntityUrlsConfig, reading the
 * current config on every call. These are the same config values that AspxEntityUrlParser searches
 * for, which is what lets a built URL be parsed back to its page type.
 */
using norteNia.BLL.Web.UrlBuilding;
using System.Web;
using norteNia.BLL.Web;
using Core.Web.Objects.EntityTitles;
using Core.Web.Objects.EntityUrls.Config;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.EntityUrls
{
    public class AspxEntityUrlBuilder : AbstractEntityUrlBuilder
    {
        protected override string GetClientListingUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.AspxEntityListingPostfix;
        }

        protected override string GetClientEditorUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.AspxEditEntityPostfix;
        }

        protected override string GetClientViewerUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.AspxViewEntityPostfix;
        }

        protected override string GetClientNewUrlPostfix()
        {
            return Config<EntityUrlsConfig>.Current.AspxNewEntityPostfix;
        }
    }
}
