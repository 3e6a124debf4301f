/*
 * A dashboard tile for one module. Assigning Module looks up the module entity, and Title, Icon
 * and Description all read from that entity. During Load the tile shows itself only when the
 * current user is not denied on the module and the module is enabled.
 */
using System;
using System.Web.UI;

using norteNia.Controls;
using norteNia.Core.Security;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using Core.DBO.Entity.Security;
using Core.DBO.Static;

using Config = norteNia.Core.Config;
using Constants = Core.Web.Constants.Constants;
using Images = Core.Web.Constants.Images;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.PageElements
{
    public class DashboardItem : BaseControl
    {
        private string url = string.Empty;
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        /// <summary>
        /// Null until Module is set; Title, Icon, Description and OnLoad all read it, so Module
        /// must be assigned before any of them run.
        /// </summary>
        private Module moduleEntity;
        public string Title
        {
            get
            {
                return moduleEntity.Title;
            }
        }
        private Modules module;
        public Modules Module
        {
            get
            {
                return module;
            }
            set
            {
                // Looked up by the enum's int value; an unknown module throws ArgumentException
                // before the module field is changed.
                moduleEntity = ModulesCollection.Instance[(int)value];
                if (moduleEntity == null)
                {
                    throw new ArgumentException(string.Format("There is no node module object for the {0} Modules collection item.", module));
                }
                module = value;
            }
        }
        public string Icon
        {
            get
            {
                // Three parts joined with no separators added: application path, configured image
                // directory, module image path.
                return BaseApplication.ApplicationPath + Config.Constants.Config<Images>.Current.ModuleImageDirectory + moduleEntity.ImagePath;
            }
        }
        public string Description
        {
            get
            {
                return moduleEntity.Description;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Stays false for an anonymous user, which hides the tile.
            bool userHasAccess = false;
            if (SecurityController.CurrentUser != null)
            {
                userHasAccess = SecurityController.GetPermissionsForPage(
                        SecurityController.CurrentUser.AccountID,
                        SecurityController.CurrentUser.AccountTypeID,
                        (int)Module) != PermissionTypes.Denied;
            }
            // Requires Enabled to have a value; reading Value on a null nullable throws
            // InvalidOperationException.
            var moduleEnabled = moduleEntity.Enabled.Value;

            this.Visible = userHasAccess && moduleEnabled;
        }
    }
}
