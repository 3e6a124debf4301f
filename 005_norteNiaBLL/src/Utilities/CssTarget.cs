using System;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Represents target of bounded CSS file.
    /// </summary>
    [Serializable]
    public enum CssTarget
    {
        /// <summary>
        /// Media a stylesheet applies to; All is 0.
        /// </summary>
        All,
        Screen,
        Print,
        Projection
    }
}
