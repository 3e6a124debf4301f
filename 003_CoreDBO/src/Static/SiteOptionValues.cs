/*
 * Option states, Disabled 1 and Enabled 2; zero names neither.
 */
namespace Core.DBO.Static
{
    public enum SiteOptionValues
    {
        Disabled = 1,
        Enabled = 2
    }
}
