namespace norteNia.Core.Config.Constants
{
    using norteNia.Core.Config.Constants.Providers;

    /// <summary>
    /// Configuration object kept up to date by its provider.
    /// </summary>
    public interface IConfig
    {
        IConfigProvider Provider { get; set; }

        void FireConfigReaded();
    }
}
