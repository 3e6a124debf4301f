/*
 * Holds element names of the Sitemaps XML protocol and the text and link prefixes of the sitemap
 * listing, bound to Config/Web/SiteMapConstants.xml.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/SiteMapConstants.xml")]
    public class SiteMapConstants : norteNia.Core.Config.Constants.Config<SiteMapConstants>
    {
        //General
        public string ChangeFrequency = "changefreq";
        /// <summary>
        /// These match the protocol's element names, and XML names are case-sensitive, so lastmod,
        /// loc and the rest must stay lowercase.
        /// </summary>
        public string LastModifyDate = "lastmod";
        public string Location = "loc";
        public string Priority = "priority";
        public string Sitemap = "sitemap";
        public string SitemapIndex = "sitemapindex";
        public string Url = "url";
        public string Urlset = "urlset";


        //Listing
        public string Update = "Update";
        public string Create = "Create";
        public string Delete = "Delete";

        public string SiteMapDeleteLinkPrefix = "SitemapDelete";
        public string SiteMapUpdateLinkPrefix = "SiteMapUpdate";
    }
}
