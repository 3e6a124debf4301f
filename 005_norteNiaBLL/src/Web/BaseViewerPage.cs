/*
 * Base details page that, after the base load handling, forces every stateless control on the page
 * to rebind its data. Subclasses supply the typed viewer control through Viewer.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

using norteNia.BLL.Common;
using norteNia.BLL.Controls;
using norteNia.Controls.Utilities;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Web
{
    public abstract class BaseViewerPage<T> : BaseDetailsPage<T>
        where T : class, IBusinessObject, new()
    {
		protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);
            // Runs after base.OnLoad, so the base page has finished its load work before the
            // rebind.
            ForceDataBind();
		}

		protected abstract IViewerControl<T> Viewer
        {
            get;
        }

        public void ForceDataBind()
        {
            // Collects every IStatelessControl that PageManager finds under this page and rebinds
            // each one in turn.
            List<norteNia.Controls.IStatelessControl> repeatablePlaceHolders = PageManager.GetControls<norteNia.Controls.IStatelessControl>(this);
            foreach (norteNia.Controls.IStatelessControl repeatablePlaceHolder in repeatablePlaceHolders)
            {
                repeatablePlaceHolder.ForceDataBind();
            }
        }

	}
}
