namespace norteNia.Core
{
    using norteNia.Core.Ajax;
    using norteNia.Core.Utilities;

    /// <summary>
    /// Application that keeps action results for the session and for the current request, and
    /// knows its address and tooltip provider.
    /// </summary>
    public interface NorteNiaHttpApplication
    {
        SimpleActionResultSource SessionActionResult { get; set; }

        SimpleActionResultSource RequestActionResult { get; set; }

        /// <summary>
        /// Absolute address of the application root.
        /// </summary>
        string ApplicationPath { get; }

        IToolTipProvider ToolTipProvider { get; }

        int SiteID { get; }

        /// <summary>
        /// Absolute address of the current request.
        /// </summary>
        string FullRawUrl { get; }

        IAutoCompleteProvider AutoCompleteProvider { get; }

        ITreeServiceProvider TreeServiceProvider { get; }
    }
}
