/*
 * Base class for back-office pages. It reports the back-office default module ID, builds a
 * permission descriptor from that ID on first use, and after loading pushes the page's permissions
 * into its permission-aware controls.
 */
using System;
using System.Collections;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Controls.Filters;
using norteNia.Controls.Utilities;
using Core.DBO.Entity;
using Core.DBO.Static;
using Core.Web.Admin;
using Core.Web.Constants;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Core;
using norteNia.Core.Utilities;
using Core.Web.Objects.Utility;
using norteNia.Core.Config;
using norteNia.DAL;
using norteNia.Core.Config.Constants;
using norteNia.Validation;
using Core.BLL;
using norteNia.Integration.SwfUpload;
using Core.DBO.Entity.Media;
namespace Core.Web.Objects.Web
{
   public class BaseAdminPage : BasePage, IModulePage, IPermissionPage
    {
       private PermissionDescriptor permissionDescriptorInfo;

       /// <summary>
       /// Derived pages may override this. PermissionDescriptorInfo reads the value once, when it
       /// first builds the descriptor.
       /// </summary>
       public override int ModuleID
       {
           get { return (int)Core.DBO.Static.Modules.BackOfficeDefault; }
       }

       /// <summary>
        /// Gets the descriptor information.
        /// </summary>
        /// <value>The information.</value>
        public virtual PermissionDescriptor PermissionDescriptorInfo
        {
            get
            {
                // Built on first access and cached for the page instance, so a ModuleID that
                // changes later is not reflected.
                if (permissionDescriptorInfo == null)
                {
                    permissionDescriptorInfo = new PermissionDescriptor { ModuleID = ModuleID };
                }

                return permissionDescriptorInfo;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad. Every control found that implements IPermissionControl
            // receives the page's PagePermissions, except controls that also implement
            // IFilterControl, which are skipped.
            ArrayList controls = PageManager.GetControls(this, typeof(IPermissionControl));
            foreach (IPermissionControl control in controls)
            {
                if (!(control is IFilterControl))
                {
                    control.ControlPermission = ((BasePage)Page).PagePermissions;
                }
            }
        }
    }
}
