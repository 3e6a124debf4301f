/*
 * Editor page for a Module: it binds the base editor page to its ModuleEditor control and the
 * module-management ID, adds a site-options button to the vertical toolbar, and titles the details
 * tab from ModuleConfig on init.
 */
using Core.DBO.Config.Security;
using Core.DBO.Entity.Security;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Objects.Actions.Modules;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.ModulePages
{
    public partial class ModuleEditorPage : CoreEditorPage<Module>
    {
        /// <summary>
        /// Gets the module editor.
        /// </summary>
        /// <value>The editor.</value>
        protected override IEditablePlaceHolder<Module> Editor
        {
            get
            {
                return ModuleEditor;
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
            // The site-options button is added only after the base implementation has run.
            base.AddActionButtons();
            ActionButton editSiteOptions = new ActionButton(new EditSiteOptionsAction(this));
            VerticalToolbar.AddButton(editSiteOptions);
        }

        protected override void OnInit(System.EventArgs e)
        {
            // The tab title is set after base initialization, from the current ModuleConfig.
            base.OnInit(e);
            ModuleConfig config = Config<ModuleConfig>.Current;
            DetailsTab.Title = config.DetailsTabTitle;
        }
    }
}
