/*
 * A module with an enabled flag, a title and a redirect URL.
 */
namespace norteNia.BLL.Security
{
    /// <summary>
    /// Defines module.
    /// </summary>
    public interface IModule
    {
        bool Enabled { get; }
        string Title { get; }
        string RedirectUrl { get; }
    }

}
