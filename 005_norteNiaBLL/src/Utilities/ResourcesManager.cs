using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using norteNia.BLL.Web;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Resources of a site area read from an XML file such as
    /// <code>
    /// &lt;resources&gt;
    ///   &lt;css path="Files/Css/styles.css" /&gt;
    ///   &lt;css path="Files/Css/ie6.css" browser="InternetExplorer6" target="Screen" /&gt;
    ///   &lt;string key="FrontLogo" value="Files/Images/logo.png" /&gt;
    ///   &lt;image key="IconsDirectoryPath" value="Files/Images/Icons/" /&gt;
    /// &lt;/resources&gt;
    /// </code>
    /// Paths are relative to the application root.
    /// </summary>
    public class ResourcesManager
    {
        private const string cssLinkTemplate = "<link href=\"{0}{1}\" rel=\"stylesheet\" type=\"text/css\" media=\"{2}\" />";

        /// <summary>
        /// Which browsers each browser type stands for.
        /// </summary>
        private static readonly Dictionary<BrowserType, BrowserTest> browserTests = new Dictionary<BrowserType, BrowserTest>
        {
            { BrowserType.Common, b => true },
            { BrowserType.InternetExplorer, b => IsBrowser(b, "IE") },
            { BrowserType.InternetExplorer6, b => IsBrowser(b, "IE") && b.MajorVersion == 6 },
            { BrowserType.InternetExplorer7, b => IsBrowser(b, "IE") && b.MajorVersion == 7 },
            { BrowserType.InternetExplorer8, b => IsBrowser(b, "IE") && b.MajorVersion == 8 },
            { BrowserType.Firefox, b => IsBrowser(b, "Firefox") },
            { BrowserType.Firefox2, b => IsBrowser(b, "Firefox") && b.MajorVersion == 2 },
            { BrowserType.Firefox3, b => IsBrowser(b, "Firefox") && b.MajorVersion == 3 },
            { BrowserType.Opera, b => IsBrowser(b, "Opera") },
            { BrowserType.Opera8, b => IsBrowser(b, "Opera") && b.MajorVersion == 8 },
            { BrowserType.Opera9, b => IsBrowser(b, "Opera") && b.MajorVersion == 9 },
            { BrowserType.Safari, b => IsBrowser(b, "Safari") }
        };

        private readonly ResourcesConfig config;

        /// <summary>
        /// Reads the resources from the file at the physical path.
        /// </summary>
        public ResourcesManager(string path)
        {
            using (Stream stream = File.OpenRead(path))
            {
                config = (ResourcesConfig)new XmlSerializer(typeof(ResourcesConfig)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Gets the link tags of the stylesheets meant for the browser of the request.
        /// </summary>
        public string GenerateAllCssLinks(HttpContext context)
        {
            StringBuilder links = new StringBuilder();
            foreach (CssResource css in config.Css)
            {
                if (browserTests[css.Browser](context.Request.Browser))
                {
                    links.AppendFormat(cssLinkTemplate, BaseApplication.ApplicationPath, css.Path, css.Target.ToString().ToLower());
                    links.AppendLine();
                }
            }
            return links.ToString();
        }

        /// <summary>
        /// Gets the string stored under the key; null when there is none.
        /// </summary>
        public string GetString(string key)
        {
            return Find(config.Strings, key);
        }

        /// <summary>
        /// Gets the address of the image (or image directory) stored under the key.
        /// </summary>
        public string GetImagePath(string key)
        {
            return BaseApplication.ApplicationPath + Find(config.Images, key);
        }

        private static string Find(List<ResourceEntry> entries, string key)
        {
            ResourceEntry entry = entries.Find(e => e.Key == key);
            return entry != null ? entry.Value : null;
        }

        private static bool IsBrowser(HttpBrowserCapabilities browser, string name)
        {
            return string.Equals(browser.Browser, name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The XML file.
        /// </summary>
        [XmlRoot("resources")]
        public class ResourcesConfig
        {
            [XmlElement("css")]
            public List<CssResource> Css = new List<CssResource>();

            [XmlElement("string")]
            public List<ResourceEntry> Strings = new List<ResourceEntry>();

            [XmlElement("image")]
            public List<ResourceEntry> Images = new List<ResourceEntry>();
        }

        /// <summary>
        /// A value stored under a key.
        /// </summary>
        public class ResourceEntry
        {
            [XmlAttribute("key")]
            public string Key;

            [XmlAttribute("value")]
            public string Value;
        }
    }
}
