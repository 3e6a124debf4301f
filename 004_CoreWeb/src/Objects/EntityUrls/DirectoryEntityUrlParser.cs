/*
 * The method finds where the page-type postfix starts in a client address and reports which page
 * type it belongs to. AbstractEntityUrlParser receives that position together with the page type.
 * Edit, view and new are each checked before listing. The first postfix found decides the page
 * type, and an address without any known postfix is rejected.
 */
using System;
using norteNia.BLL.Web.UrlBuilding;
using Core.Web.Objects.EntityUrls.Config;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.EntityUrls
{
    /// <summary>
    /// Parses the addresses of DirectoryEntityUrlBuilder. The listing postfix ends every other
    /// postfix, so it is tried last.
    /// </summary>
    public class DirectoryEntityUrlParser : AbstractEntityUrlParser
    {
        protected override int GetUrlPostfixIndex(string clientEntityUrl, out PageType currentPageType)
        {
            EntityUrlsConfig config = Config<EntityUrlsConfig>.Current;
            // LastIndexOf matches the last occurrence of the postfix. Text like the postfix that
            // appears earlier in the address, for example inside an entity's name, does not move
            // the split point.
            int endPosition = clientEntityUrl.LastIndexOf(config.DirectoryEditEntityPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.Edit;
                return endPosition;
            }
            endPosition = clientEntityUrl.LastIndexOf(config.DirectoryViewEntityPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.View;
                return endPosition;
            }
            endPosition = clientEntityUrl.LastIndexOf(config.DirectoryNewEntityPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.New;
                return endPosition;
            }
            endPosition = clientEntityUrl.LastIndexOf(config.DirectoryEntityListingPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.Listing;
                return endPosition;
            }
            // Every postfix was missing. Callers get an ArgumentException, not a default page
            // type.
            throw new ArgumentException("Client entity url doesn't contain url type");
        }
    }
}
