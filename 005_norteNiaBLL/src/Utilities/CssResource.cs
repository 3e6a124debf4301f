/*
 * Describes one stylesheet as a path plus a browser type and a CSS target, read from and written
 * to XML attributes named path, browser and target.
 */
namespace norteNia.BLL.Utilities
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class CssResource
    {
        /// <summary>
        /// browser and target stay at their enum default value unless a constructor or property
        /// sets them.
        /// </summary>
        private BrowserType browser;
        private CssTarget target;

        [XmlAttribute("path")]
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        [XmlAttribute("browser")]
        public BrowserType Browser
        {
            get
            {
                return browser;
            }
            set
            {
                browser = value;
            }
        }

        [XmlAttribute("target")]
        public CssTarget Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }

        /// <summary>
        /// The path starts as an empty string, so an instance built with the parameterless
        /// constructor never has a null path.
        /// </summary>
        private string path = string.Empty;
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances before it fills
        /// in the attributes.
        /// </summary>
        public CssResource()
        {
        }

        public CssResource(string path)
        {
            this.path = path;
        }

        public CssResource(string path, BrowserType browser)
        {
            this.path = path;
            this.browser = browser;
        }

        public CssResource(string path, BrowserType browser, CssTarget target)
        {
            this.path = path;
            this.browser = browser;
            this.target = target;
        }
    }
}
