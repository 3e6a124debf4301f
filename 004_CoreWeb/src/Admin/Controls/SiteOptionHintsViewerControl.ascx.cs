/*
 * Shows the hints for the current module, loading them from the hint service the first time the
 * list is read and hiding the control at pre-render when there is no module or no hints.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using norteNia.Controls;
using Core.DBO.Entity.Helps;
using Core.DBO.Service.Helps;
using Core.DBO.Entity.Security;

namespace Core.Web.Admin.Controls
{
	public partial class SiteOptionHintsViewerControl : UserControl, IStatelessControl
	{
        /// <summary>
        /// Cached hint list; stays null until the first read or a forced reload.
        /// </summary>
        private List<SiteOptionHint> siteOptionHintsList;

        private int? CurrentModuleID
        {
            get
            {
                if (CurrentModule!=null)
                    return CurrentModule.ModuleID;
                else
                    return null;
            }
        }

        public Module CurrentModule
        {
            get {
                return Global.EntityStorage.GetBean<Module>().CurrentItem;
            }
        }

        protected List<SiteOptionHint> SiteOptionHintsList
        {
            get
            {
                if (siteOptionHintsList == null)
                    PopulateSiteOptionHintsList();
                return siteOptionHintsList;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            // The module check comes first, so the list getter, which reads CurrentModuleID.Value,
            // is never reached when there is no current module.
            if (!CurrentModuleID.HasValue || SiteOptionHintsList == null || SiteOptionHintsList.Count==0)
                this.Visible = false;
            base.OnPreRender(e);
        }

        private void PopulateSiteOptionHintsList()
        {
            siteOptionHintsList = SiteOptionHintService.Instance.GetHints(CurrentModuleID.Value);
        }

        /// <summary>
        /// Reloads the hints and replaces the cache even if a list is already loaded; it needs a
        /// current module.
        /// </summary>
        public void ForceDataBind()
        {
            PopulateSiteOptionHintsList();
        }
	}
}
