/*
 * Matches request URLs to named security areas. SecurityConfig is loaded through an XML config
 * provider and holds an ordered array of SiteSecurityArea entries. It returns the first entry
 * whose URL pattern matches a given URL, or the first whose login page ends a given login URL.
 * Each area builds its regex by putting an application-path pattern from the current HTTP request
 * into the {0} placeholder, so matching needs an active request.
 */
using norteNia.BLL.Constants;
using norteNia.Core;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using System.Web;
using norteNia.Core.Constants;
using System;
using System.Text.RegularExpressions;

namespace Core.DBO.Entity.Security.Config
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Security/SecurityConfig.xml")]
    public class SecurityConfig : Config<SecurityConfig>
    {
        public SiteSecurityArea GetArea(string url)
        {
            // The first match wins, and the Front pattern accepts any URL after the app path, so
            // BackOffice must stay ahead of it in the array. Null is returned only when nothing
            // matches.
            foreach (var item in SiteSecurityAreaList)
            {
                if (item.TestUrl(url))
                    return item;
            }
            return null;
        }

        public SiteSecurityArea GetAreaByLoginPage(string loginUrl)
        {
            // Only the argument is lowercased, and a null loginUrl throws here.
            // "/shop/admin/login.aspx" ends with both login pages, and BackOffice is returned
            // because it is checked first.
            string url = loginUrl.ToLower();
            foreach (var item in SiteSecurityAreaList)
            {                
                if (url.EndsWith(item.LoginPageUrl))
                    return item;
            }
            return null;
        }

        public SiteSecurityArea[] SiteSecurityAreaList = new [] { 
            new SiteSecurityArea("BackOffice", @"{0}admin/.*", @"admin/login.aspx"),
            new SiteSecurityArea("Front", @"{0}.*", @"login.aspx")
        };
    }

    [Serializable]
    public class SiteSecurityArea
    {
        #region Prop

        private string key;
        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        private string urlPattern;
        public string UrlPattern
        {
            get { return urlPattern; }
            set { urlPattern = value; }
        }
        private string loginPageUrl;
        public string LoginPageUrl
        {
            get { return loginPageUrl; }
            set { loginPageUrl = value; }
        }

        #endregion

        #region Constructor

        public SiteSecurityArea()
        {
        }

        public SiteSecurityArea(string key, string urlPattern, string loginPageUrl)
        {
            this.key = key;            
            this.loginPageUrl = loginPageUrl;
            this.urlPattern = urlPattern;                        
        }

        #endregion

        public bool TestUrl(string url)
        {
            Regex rx = new Regex(string.Format(UrlPattern, AppPathPattern), RegexOptions.IgnoreCase);
            return rx.Match(url).Success;
        }

        private string AppPathPattern
        {
            get
            {
                string bucketURL = ".*" + HttpContext.Current.Request.ApplicationPath;
                if (!bucketURL.EndsWith(Config<UrlConstants>.Current.BaseUrlCompulsoryEnd))
                {
                    bucketURL += Config<UrlConstants>.Current.BaseUrlCompulsoryEnd;
                }
                return bucketURL;
            }

        }
    }
}
