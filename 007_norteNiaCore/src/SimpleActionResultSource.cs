namespace norteNia.Core
{
    /// <summary>
    /// Action result holder kept in the session or for a request.
    /// </summary>
    public class SimpleActionResultSource : IActionResultSource
    {
        public ActionResultDescriptor ActionResult { get; set; }
    }
}
