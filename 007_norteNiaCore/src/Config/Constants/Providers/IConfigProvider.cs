namespace norteNia.Core.Config.Constants.Providers
{
    /// <summary>
    /// Source that refreshes configuration objects.
    /// </summary>
    public interface IConfigProvider
    {
        IConfig RefreshConfig(IConfig inputConfig);
    }
}
