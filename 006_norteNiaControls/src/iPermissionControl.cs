namespace norteNia.Controls
{
    using norteNia.Core.Security;
    
    /// <summary>
    /// Represents a control that contains property "Permission type"
    /// </summary>
    public interface IPermissionControl
    {
        /// <summary>
        /// Property of control permission type
        /// </summary>
        PermissionTypes ControlPermission { get; set; }

        /// <summary>
        /// Gets or sets the minimal permission level.
        /// </summary>
        /// <value>The minimal permission level.</value>
        PermissionTypes MinimalPermissionLevel { get; set; }
    }
}
