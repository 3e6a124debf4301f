/*
 * Defines the action that opens the site options of the current module. It reuses
 * ViewChildrenAction with Module as parent and SiteOption as children. The constructor replaces
 * the inherited description with the site-options title, both tooltips, and the enabled and
 * disabled images from ImageCollection. Enabled narrows the inherited rule by also asking
 * ModuleService whether the module held in the entity storage has features.
 */
using Core.Web.Constants.UI;
using norteNia.Core.Security;
using Core.DBO.Entity.Security;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using System.Linq.Expressions;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.SiteOptions;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Service.Security;
using System.Web;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.Actions.Modules
{
    public class EditSiteOptionsAction: ViewChildrenAction<Module, SiteOption>
    {
        public EditSiteOptionsAction(IManagementController controller)
            : base(controller)
        {
            ActionDescription = new ActionDescription(
                ActionsUI.Current.EditSiteOptionsActionTitle);
            ActionDescription.EnabledImage = ImageCollection.EditSiteOptions;
            ActionDescription.DisabledImage = ImageCollection.EditSiteOptionsDisabled;
            ActionDescription.EnabledTooltip = ActionsUI.Current.EditSiteOptionsActionDescription;
            ActionDescription.DisabledTooltip = ActionsUI.Current.EditSiteOptionsDisabledActionDescription;
        }

        public override bool Enabled
        {
            get
            {
                if (!base.Enabled)
                    return false;
                // This runs only after the inherited check has passed, so the service is consulted
                // only when the base rule already allows the action.
                return ModuleService.Instance.ModuleHasFeatures(Global.EntityStorage.GetBean<Module>().CurrentItem);
            }
        }
    }
}
