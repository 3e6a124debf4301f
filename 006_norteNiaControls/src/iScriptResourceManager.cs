namespace norteNia.Controls
{
    /// <summary>
    /// This interface describes class which manages JavaScript and CSS reguring in the current asp.net page.
    /// </summary>
    public interface IScriptResourceManager
    {
        /// <summary>
        /// Adds the script resource. This resource will registered in current session if appropriate method was called.
        /// </summary>
        /// <param name="resource">The resource.</param>
        void AddScriptResource(ScriptResource resource);

        /// <summary>
        /// Registers the script resources. 
        /// </summary>
        void RegisterScriptResources();        
    }
}
