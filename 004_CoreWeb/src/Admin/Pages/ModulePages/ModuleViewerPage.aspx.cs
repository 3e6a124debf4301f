/*
 * Viewer page for a Module that binds its ModuleViewer control and the module-management ID to the
 * base viewer page and adds an edit-site-options button.
 */
using Core.DBO.Entity.Security;
using Core.Web.Objects.Actions.Modules;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Pages.ModulePages
{
    public partial class ModuleViewerPage : CoreViewerPage<Module>
    {
        protected override norteNia.BLL.Controls.IViewerControl<Module> Viewer
        {
            get
            {
                return ModuleViewer;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.ModuleManagement;
            }
        }

        protected override void AddActionButtons()
        {
            // The site-options button is added only after the base buttons, as on the module
            // editor page.
            base.AddActionButtons();
            ActionButton editSiteOptions = new ActionButton(new EditSiteOptionsAction(this));
            VerticalToolbar.AddButton(editSiteOptions);
        }
    }
}
