/*
 * Shows the error page with a two-step breadcrumb trail: home, then the error page. The trail is
 * built in OnInit into a list created with the page, so Path is never null but stays empty before
 * OnInit runs.
 */
using System.Collections.Generic;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

using Core.Web.Constants.UI;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

using CoreUIConstants = Core.Web.Constants.UI;

namespace Core.Web
{
    public partial class Error : BaseFrontPage, IBreadCrumbsPage
    {
        /// <summary>
        /// On Init
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // The home caption comes from the default content page header.
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
            path.Add(new BreadCrumbsItem(Config<CoreUIConstants.MetaDataConfig>.Current.ErrorPageHeader, UrlBuilder.ErrorStaticUrl));
        }

        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        /// <summary>
        /// Элементы пути перехода
        /// </summary>
        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

    }
}
