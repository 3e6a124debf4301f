namespace Core.Web.Objects.Web
{
    /// <summary>
    /// Admin page that belongs to a module (a value of Core.DBO.Static.Modules): the page title
    /// and the main menu show that module.
    /// </summary>
    public interface IModulePage
    {
        int ModuleID { get; }
    }
}
