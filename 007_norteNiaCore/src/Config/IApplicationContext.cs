namespace norteNia.Core.Config
{
    /// <summary>
    /// Where the application runs: its root address and root directory.
    /// </summary>
    public interface IApplicationContext : IApplicationConfig
    {
        string RootUrl { get; }

        string RootDirectory { get; }
    }
}
