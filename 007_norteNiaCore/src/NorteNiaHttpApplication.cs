namespace norteNia.Core
{
    /// <summary>
    /// Application that keeps action results for the session and for the current request.
    /// </summary>
    public interface NorteNiaHttpApplication
    {
        SimpleActionResultSource SessionActionResult { get; set; }

        SimpleActionResultSource RequestActionResult { get; set; }
    }
}
