/*
 * Listing page for modules that binds the base listing page to its ModuleListing control and the
 * module-management ID.
 */
using Core.DBO.Entity.Security;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.ModulePages
{
    public partial class ModuleListingPage : CoreListingPage<Module>
    {
        /// <summary>
        /// Gets the module listing wrapper.
        /// </summary>
        /// <value>The listing wrapper.</value>
        protected override ICollectionEditorControl<Module> Listing
        {
            get
            {
                return ModuleListing;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.ModuleManagement;
            }
        }

        /// <summary>
        /// This override is empty and does not call the base, so this page adds no toolbar buttons
        /// at all.
        /// </summary>
        protected override void AddActionButtons()
        {
            //Do nothing...
        }
    }
}
