/*
 * Contract for a runnable action, extending IPermissionControl, that exposes its description plus
 * enabled, visible and confirmation flags.
 */
using norteNia.Controls;

namespace norteNia.BLL.Actions
{
    public interface IAction : IPermissionControl
    {
        IActionDescription ActionDescription { get;}
        bool Enabled { get;}
        bool Visible { get;}
        bool NeedConfirmation { get;}
        void DoAction();
    }
}
