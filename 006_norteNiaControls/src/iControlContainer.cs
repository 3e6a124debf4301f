namespace norteNia.Controls
{
    using System.Web.UI;

    /// <summary>
    /// Represents a container that child controls can be added to.
    /// </summary>
    public interface IControlContainer
    {
        /// <summary>
        /// Adds the control to the container.
        /// </summary>
        /// <param name="control">The control to add.</param>
        void AddControl(Control control);        
    }
}
