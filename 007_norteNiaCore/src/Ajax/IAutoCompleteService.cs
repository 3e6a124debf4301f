using System.Collections;

namespace norteNia.Core.Ajax
{
    /// <summary>
    /// Source of auto-completion variants for a typed token.
    /// </summary>
    public interface IAutoCompleteService
    {
        IList GetItems(string query);

        IList GetItems(string query, object criterion);
    }
}
