namespace norteNia.Core.Config
{
    using System.Collections.Specialized;

    /// <summary>
    /// Access to the application's configuration file.
    /// </summary>
    public interface IConfigurationManager
    {
        NameValueCollection AppSettings { get; }
    }
}
