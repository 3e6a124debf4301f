using System;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Represents common types of web browsers.
    /// </summary>
    [Serializable]
    public enum BrowserType
    {
        /// <summary>
        /// Common is the first value, 0, so it is the default for this enum.
        /// </summary>
        Common,
        /// <summary>
        /// Represents any version of Microsoft InternetExplorer.
        /// </summary>
        InternetExplorer,
        /// <summary>
        /// Represents Internet Explorer 6.
        /// </summary>
        InternetExplorer6,
        /// <summary>
        /// Represents Internet Explorer 7.
        /// </summary>
        InternetExplorer7,
        /// <summary>
        /// Represents Internet Explorer 8.
        /// </summary>
        InternetExplorer8,
        /// <summary>
        /// Represents any version of Mozilla Firefox.
        /// </summary>
        Firefox,
        /// <summary>
        /// Represents Mozilla Firefox 2.
        /// </summary>
        Firefox2,
        /// <summary>
        /// Represents Mozilla Firefox 3.
        /// </summary>
        Firefox3,
        /// <summary>
        /// Represents any version of Opera.
        /// </summary>
        Opera,
        /// <summary>
        /// Represents Opera 8.
        /// </summary>
        Opera8,
        /// <summary>
        /// Represents Opera 9.
        /// </summary>
        Opera9,
        /// <summary>
        /// Represents any version of Safari.
        /// </summary>
        Safari
    }

}
