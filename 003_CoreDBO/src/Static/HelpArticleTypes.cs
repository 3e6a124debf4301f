/*
 * Help article kinds numbered from one; zero names no member.
 */
namespace Core.DBO.Static
{
    public enum HelpArticleTypes
    {
        FAQ = 1,
        DoYouKnow = 2
    }
}
