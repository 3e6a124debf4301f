/*
 * Finds where the page postfix starts in a client entity URL and reports which page it marks, so
 * that AbstractEntityUrlParser can read the rest leftwards from there.
 */
using norteNia.BLL.Web.UrlBuilding;
using System;
using System.Web;
using Core.Web.Objects.EntityTitles;
using Core.Web.Objects.EntityUrls.Config;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.EntityUrls
{
    public class AspxEntityUrlParser : AbstractEntityUrlParser
    {
        private const string noPageTypeInClientUrlExceptionText = "Client entity url doesn't contain url type";

        /// <summary>
        /// Postfixes are tried in the fixed order Edit, View, Listing, New, and the first one found
        /// anywhere wins, so if one configured postfix contains another, the one earlier in this
        /// order is chosen. The URL arrives already lowercased, so a postfix with capitals is never
        /// found. If none of the four is found, ArgumentException is thrown.
        /// </summary>
        protected override int GetUrlPostfixIndex(string clientEntityUrl, out PageType currentPageType)
        {
            int endPosition =
                clientEntityUrl.LastIndexOf(Config<EntityUrlsConfig>.Current.AspxEditEntityPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.Edit;
                return endPosition;
            }
            endPosition =
                clientEntityUrl.LastIndexOf(Config<EntityUrlsConfig>.Current.AspxViewEntityPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.View;
                return endPosition;
            }
            endPosition =
                clientEntityUrl.LastIndexOf(Config<EntityUrlsConfig>.Current.AspxEntityListingPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.Listing;
                return endPosition;
            }
            endPosition = 
                clientEntityUrl.LastIndexOf(Config<EntityUrlsConfig>.Current.AspxNewEntityPostfix);
            if (endPosition != -1)
            {
                currentPageType = PageType.New;
                return endPosition;
            }
            throw new ArgumentException(noPageTypeInClientUrlExceptionText);
        }
    }
}
