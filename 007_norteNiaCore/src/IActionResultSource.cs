namespace norteNia.Core
{
    /// <summary>
    /// Holds the result of the last action for a view to show.
    /// </summary>
    public interface IActionResultSource
    {
        ActionResultDescriptor ActionResult { get; set; }
    }
}
