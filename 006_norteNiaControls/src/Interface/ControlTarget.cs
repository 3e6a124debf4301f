namespace norteNia.Controls.Interface
{
    /// <summary>
    /// The side of the site a control is shown on; it picks the control's renderer.
    /// </summary>
    public enum ControlTarget
    {
        Front,
        Admin
    }
}
