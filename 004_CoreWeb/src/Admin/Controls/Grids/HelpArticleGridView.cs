/*
 * Admin grid of help articles with only CoreGridView behaviour.
 */
using Core.DBO.Entity.Helps;

namespace Core.Web.Admin.Controls.Grids
{
    public class HelpArticleGridView : CoreGridView<HelpArticle>
    {
    }
}
