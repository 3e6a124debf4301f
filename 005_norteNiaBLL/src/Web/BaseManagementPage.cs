using System;
using System.Web;
using System.Web.Security;
using System.Collections;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.BLL.Security;
using norteNia.Controls;
using norteNia.Controls.Filters;
using norteNia.Controls.Utilities;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Contains base logic for all management pages.
    /// </summary>
    public abstract class BaseManagementPage : BasePage, IPermissionPage
    {
        private PermissionDescriptor permissionDescriptorInfo;

        /// <summary>
        /// Gets the control permissions descriptor.
        /// </summary>
        /// <value>The permissions descriptor.</value>
        public PermissionDescriptor PermissionDescriptorInfo
        {
            get
            {
                if (permissionDescriptorInfo == null)
                {
                    // Built once on first access from the page's ModuleID.
                    permissionDescriptorInfo = new PermissionDescriptor { ModuleID = ModuleID };
                }
                return permissionDescriptorInfo;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Load"/> event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base OnLoad; filter controls are skipped so they keep their own
            // permissions.
            ArrayList controls = PageManager.GetControls(this, typeof(IPermissionControl));
            foreach (IPermissionControl permissionControl in controls)
            {
                if (!(permissionControl is IFilterControl))
                {
                    permissionControl.ControlPermission = PagePermissions;
                }
            }
        }
    }
}
