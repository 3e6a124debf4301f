/*
 * Shows the basket page. OnInit adds a Home link and the basket header to the breadcrumbs, sets
 * the title and name from config, and asks the master's related-products area to bind its
 * also-bought list. The page needs the Site master: the as-cast yields null for any other master,
 * and the call then throws.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Basket;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using System.Web.UI;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.DBO.Static;
using Core.Web.Objects.Web;

namespace Core.Web
{
	public partial class Basket : BaseFrontPage, IBreadCrumbsPage
	{
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        #region IBreadCrumbsPage Members

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        #endregion

        #region • События страницы
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            BuildSitePath();

            FillMetadata();

            (Master as Site).RelatedProductsArea.BindAlsoBought();
        }
        #endregion

        #region • Методы подготовки страницы
        private void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));

            // The last crumb has no URL because it stands for the current page.
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.BasketHeader));
        }

        private void FillMetadata()
        {
            Metadata.Title = Config<MetaDataConfig>.Current.BasketTitle;

            Metadata.Name = Config<MetaDataConfig>.Current.BasketHeader;
        }
        #endregion
    }
}
