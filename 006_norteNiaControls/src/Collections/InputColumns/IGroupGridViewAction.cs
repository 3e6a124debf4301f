/*
 * Exposes a settable list of groups, each pairing a nullable int key with a string.
 */
using System.Collections.Generic;

namespace norteNia.Controls.Collections.InputColumns
{
    public interface IGroupGridViewAction
    {
        List<KeyValuePair<int?, string>> Groups { get; set; }
    }
}
