using System.Collections.Generic;

namespace norteNia.Controls
{
    /// <summary>
    /// Handles a postback action with its parsed arguments.
    /// </summary>
    /// <param name="actionArgs">The action arguments.</param>
    public delegate void PostbackEventHandler(Dictionary<string, string> actionArgs);
}
