/*
 * Admin grid of auto-completion keywords with only CoreGridView behaviour.
 */
using Core.DBO.Entity.AutoCompletionKeywords;

namespace Core.Web.Admin.Controls.Grids
{
    public class AutoCompletionKeywordGridView : CoreGridView<AutoCompletionKeyword>
    {
    }
}
