namespace norteNia.Core.Ajax
{
    /// <summary>
    /// Finds tree services by key.
    /// </summary>
    public interface ITreeServiceProvider
    {
        void RegisterService(string key, ITreeService service);

        ITreeService GetService(string key);
    }
}
