namespace norteNia.Controls
{
    /// <summary>
    /// Stages of the control life cycle a handler can be bound to.
    /// </summary>
    public enum ControlLifeCycleEvents
    {
        /// <summary>
        /// Declared in the order of the page life cycle, from Init to Render.
        /// </summary>
        Init = 0,
        Load = 1,
        PostBack = 2,
        PreRender = 3,
        Render = 4
    }
}
