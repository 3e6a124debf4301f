namespace norteNia.BLL.Security
{
    /// <summary>
    /// Defines module service.
    /// </summary>
    public interface IModuleService
    {
        /// <summary>
        /// Looks up modules by integer ID.
        /// </summary>
        bool ContainsModule(int moduleID);
        IModule GetModule(int moduleID);
    }
}
