/*
 * Builds the admin menu for the current user from the configured menu items and sub-items. A
 * sub-item counts as visible only when the user's permission for its module is not Denied and the
 * module exists in the modules collection and is enabled. GetMenu creates a group for each
 * configured item, keyed by management section, attaches each visible sub-item to the group for
 * its section, then drops groups left with no sub-items. With no current user, the list methods
 * return empty lists and GetSubItemByModule returns null. One static instance is shared, and the
 * constructor is protected.
 */
namespace Core.Web.Objects.Utility
{
    #region using

    using System.Collections.Generic;
    using Admin.PageElements;
    using norteNia.Core.Config.Constants;
    using norteNia.BLL.Security;
    using norteNia.Core.Security;
    using System.Linq;
    using Core.DBO.Entity.Security;
    using Core.DBO.Static;

    #endregion

    public class MenuAssistant
    {
        #region Instance

        private static readonly MenuAssistant instance = new MenuAssistant();

        public static MenuAssistant Instance
        {
            get { return instance; }
        }

        protected MenuAssistant()
        { }

        #endregion

        public void SetModule(System.Web.UI.Page page, Modules module)
        {
            // Pages whose master is not the admin master are ignored without error.
            var master = page.Master as Admin.CoreAdmin;
            if (master != null)
                master.Menu.CurrentModuleID = (int)module;
        }


        /// <summary>
        /// Returns null if module is not visible
        /// </summary>
        public MenuSubItem GetSubItemByModule(Modules module)
        {
            // The user check must come first, because ModuleIsVisible dereferences CurrentUser.
            if (SecurityController.CurrentUser == null || !ModuleIsVisible(module))
                return null;
            // Returns the first configured sub-item for the module, or null if none is configured.
            return Config<MenuConfig>.Current.MenuSubItems.FirstOrDefault(m => m.Module == module);
        }



        public List<GroupMenuItem> GetMenu()
        {
            if (SecurityController.CurrentUser == null)
                return new List<GroupMenuItem>();

            var items = new List<GroupMenuItem>();
            var itemsBySection = new Dictionary<ManagementSection, GroupMenuItem>();

            foreach (var item in Config<MenuConfig>.Current.MenuItems)
            {//initialize all items
                var menuItem = new GroupMenuItem(item);
                items.Add(menuItem);
                // Dictionary.Add throws ArgumentException if two configured menu items share a
                // management section.
                itemsBySection.Add(item.ManagementSection, menuItem);
            }

            foreach (var item in Config<MenuConfig>.Current.MenuSubItems)
            {//create menu tree
                if (ModuleIsVisible(item.Module))
                {//is user have access / module is enabled?
                    // The indexer throws KeyNotFoundException if a visible sub-item's section has
                    // no configured menu item.
                    var menuItem = itemsBySection[item.ManagementSection];
                    menuItem.SubItems.Add(item);
                }
            }
            // A section whose three sub-items all have denied or disabled modules ends up with an
            // empty group, which is removed here.
            return RemoveEmptyMenuItems(items);
        }

        public MenuItem GetMenuItem(ManagementSection section)
        {
            // No user or visibility filtering applies here; returns null when the section is not
            // configured.
            return Config<MenuConfig>.Current.MenuItems.FirstOrDefault(m => m.ManagementSection == section);
        }

        public List<MenuSubItem> GetSubItemsForSection(ManagementSection section)
        {
            if (SecurityController.CurrentUser == null)
                return new List<MenuSubItem>();

            var subItems = new List<MenuSubItem>();

            foreach (var item in Config<MenuConfig>.Current.MenuSubItems)
            {
                if (ModuleIsVisible(item.Module) && item.ManagementSection == section)
                {
                    subItems.Add(item);
                }
            }
            return subItems;
        }

        private bool ModuleIsVisible(Modules module)
        {
            // Both checks run on every call, so each visibility test queries permissions and the
            // modules collection.
            var permission = CurrentUserHasAccessToModule(module);
            var available = ModuleIsAvailable(module);
            return (permission && available);
        }

        private bool CurrentUserHasAccessToModule(Modules module)
        {
            // Any permission type other than Denied counts as access.
            return SecurityController.GetPermissionsForPage(SecurityController.CurrentUser.AccountID, SecurityController.CurrentUser.AccountTypeID, (int)module) != PermissionTypes.Denied;
        }

        private bool ModuleIsAvailable(Modules module)
        {
            var enable = false;
            // A module missing from the collection is treated as disabled.
            if (ModulesCollection.Instance.StaticCollection.ContainsKey((int)module))
            {
                Module data = ModulesCollection.Instance[(int)module];
                enable = data.Enabled.Value;
            }
            return enable;
        }

        private List<GroupMenuItem> RemoveEmptyMenuItems(IEnumerable<GroupMenuItem> menu)
        {
            var items = new List<GroupMenuItem>();
            // Group order from the configuration is kept.
            foreach (var item in menu)
            {
                if (item.SubItems.Count > 0)
                    items.Add(item);
            }
            return items;
        }
    }

}
