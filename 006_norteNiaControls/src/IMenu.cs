namespace norteNia.Controls
{
    /// <summary>
    /// A menu that highlights the module currently shown.
    /// </summary>
    public interface IMenu
    {
        int CurrentModuleID { get; set; }
    }
}
