/*
 * Reorders categories in the same kind of tree control as the listing page. The page builds its
 * own two-step breadcrumb trail from module titles and adds a button that returns to the category
 * listing.
 */
namespace Core.Web.Admin.Pages.CategoryPages
{
    using Core.Web.Objects.Actions.Categories;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Web;
    using System.Collections.Generic;
    using norteNia.BLL.Ajax;
    using norteNia.BLL.Controls;
    using norteNia.BLL.Security;
    using norteNia.BLL.Web;
    using Core.DBO;
    using Core.Web.Admin.Controls;
    using Core.Web.Admin.Controls.Trees;
    using Core.Web.Objects.Utility;

    public partial class CategoryReorderPage : BaseManagementPage, IModulePage, IBreadCrumbsPage
    {
        #region Implementation Of IBreadCrumbsPage

        /// <summary>
        /// Builds a new list on each read. The first item is the back-office default module's
        /// title, linking to the admin default page. The second is this page's module title,
        /// linking to the category listing, whose URL builder gets null as its second argument.
        /// Both module lookups are used without a null check, so both modules must exist.
        /// </summary>
        public List<BreadCrumbsItem> Path
        {
            get
            {
                List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

                IModule tabModule = SecurityController.ModuleService.GetModule((int)DBO.Static.Modules.BackOfficeDefault);
                path.Add(new BreadCrumbsItem(tabModule.Title, UrlBuilder.AdminDefaulPage));

                IModule module = SecurityController.ModuleService.GetModule(this.ModuleID);
                string url     = Global.AdminUrlFactory.CreateBuilder().GetClientListingUrl(typeof(DBO.Entity.Categories.Category), null);
                path.Add(new BreadCrumbsItem(module.Title, url));

                return path;
            } // get
        } // Path

        #endregion

        #region IModulePage Members

        /// <summary>
        /// Tied to CategoryManagement, so the second breadcrumb shows that module's title.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CategoryManagement;
            }
        }

        #endregion

        #region Overriden Methods

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // The button is added after the base initialisation, on every request.
            this.VerticalToolbar.AddButton(new GoToCategoryListingPageAction(this));
        } // OnInit

        #endregion
    } // CategoryReorderPage
} // Core.Web.Admin.Pages.CategoryPages
