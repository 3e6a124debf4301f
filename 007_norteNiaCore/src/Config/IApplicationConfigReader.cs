namespace norteNia.Core.Config
{
    using norteNia.Core.Config.Sections;

    /// <summary>
    /// Reads the sections of the application configuration file.
    /// </summary>
    public interface IApplicationConfigReader
    {
        CustomConfiguration ReadCustomConfig();

        DatabaseConfiguration ReadDataConfig();

        MailConfiguration ReadMailConfig();

        WebConfiguration ReadWebConfig();

        LocaleConfiguration ReadLocaleConfig();

        SecurityConfiguration ReadSecurityConfig();
    }
}
