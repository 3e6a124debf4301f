/*
 * Base of actions that decide their own visibility, enabled state and need for confirmation, while
 * each subclass supplies DoAction. Visibility compares the permission granted to the control with
 * the minimum the action needs. Both levels can be set, or overridden in a subclass.
 */
using norteNia.Core.Security;

namespace norteNia.BLL.Actions
{
    /// <summary>
    /// Base of actions: shown only while the permission given to it reaches its minimal permission
    /// level, enabled by default, asking for confirmation when its description has a message.
    /// </summary>
    public abstract class AbstractAction : IAction
    {
        private IActionDescription actionDescription;
        /// <summary>
        /// Visible compares the enum's underlying values, so these defaults decide whether a fresh
        /// action is shown.
        /// </summary>
        private PermissionTypes controlPermission = PermissionTypes.Write;
        private PermissionTypes minimalPermissionLevel = PermissionTypes.Read;

        /// <summary>
        /// A new empty description means ActionDescription is not null unless a caller sets it to
        /// null.
        /// </summary>
        protected AbstractAction()
            : this(new ActionDescription())
        {
        }

        protected AbstractAction(IActionDescription actionDescription)
        {
            this.actionDescription = actionDescription;
        }

        public IActionDescription ActionDescription
        {
            get { return actionDescription; }
            set { actionDescription = value; }
        }

        public virtual bool Enabled
        {
            get { return true; }
        }

        public virtual bool Visible
        {
            get { return ControlPermission >= MinimalPermissionLevel; }
        }

        public virtual bool NeedConfirmation
        {
            // The null check is needed because the setter accepts null.
            get { return ActionDescription != null && !string.IsNullOrEmpty(ActionDescription.ConfirmationMessage); }
        }

        public virtual PermissionTypes ControlPermission
        {
            get { return controlPermission; }
            set { controlPermission = value; }
        }

        public virtual PermissionTypes MinimalPermissionLevel
        {
            get { return minimalPermissionLevel; }
            set { minimalPermissionLevel = value; }
        }

        public abstract void DoAction();
    }
}
