/*
 * Plugs the Site entity into the shared admin listing page. The base class works through the
 * Listing property, which this class points at its SiteListing control. It reports the site
 * management module as its ModuleID.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Listing;
using Core.DBO.Entity;
using Core.DBO;
using Core.DBO.Static;
using Core.DBO.Entity.SiteOptions;

namespace Core.Web.Admin.Pages.SitePages
{
    public class SiteListingPage : CoreListingPage<Core.DBO.Entity.SiteOptions.Site>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.SiteListing SiteListing;

        /// <summary>
        /// Hands the generic listing base the concrete SiteListing control, so all collection
        /// handling in the base acts on that grid.
        /// </summary>
        protected override norteNia.BLL.Controls.ICollectionEditorControl<Core.DBO.Entity.SiteOptions.Site> Listing
        {
            get { return SiteListing; }
        }

        /// <summary>
        /// Casts the SiteManagement enum member to int, which is the form the base page expects.
        /// </summary>
        public override int ModuleID
        {
            get { return (int)Modules.SiteManagement; }
        }
    }
}
