namespace norteNia.Core.Config
{
    /// <summary>
    /// Application-wide settings that may change while the application runs.
    /// </summary>
    public interface IApplicationConfig
    {
        bool IsDebugMode { get; set; }
    }
}
