namespace norteNia.Core.Ajax
{
    /// <summary>
    /// Finds auto-completion services by key.
    /// </summary>
    public interface IAutoCompleteProvider
    {
        void RegisterService(string key, IAutoCompleteService service);

        IAutoCompleteService GetService(string key);
    }
}
