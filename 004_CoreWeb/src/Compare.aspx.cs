/*
 * Builds the product comparison page. During OnInit it sets metadata and breadcrumbs, then folds
 * the product URLs from the query string into the comparison summary and request held by the IoC
 * container. The summary is resolved, replaced by the one ProductComparer returns, and injected
 * back, so later resolutions see the updated state.
 */
using System.Collections.Generic;
using norteNia.BLL.Controls;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.IoC;
using Core.BLL.Comparing;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

namespace Core.Web
{
    public partial class Compare : BaseFrontPage, IBreadCrumbsPage
    {
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        protected Controls.Layout.BreadCrumbs BreadCrumbs;

        public List<BreadCrumbsItem> Path => path;

        protected override void OnInit(System.EventArgs e)
        {
            // Base initialisation runs before this page's own setup.
            base.OnInit(e);

            FillMetadata();
            BuildSitePath();

            var summary = IoC.Resolve<ProductCompareSummary>();
            var productComparer = new ProductComparer();
            var urls = GetUrls();
            summary = productComparer.UpdateSummary(summary, urls);
            IoC.Inject(summary);

            // The compare request is updated with the same URL sequence used for the summary.
            IoC.Resolve<ProductCompareRequest>().Update(urls);
        }

        private void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.CompareHeader));
        }

        private void FillMetadata()
        {
            Metadata.Title = Config<MetaDataConfig>.Current.CompareTitle;
            Metadata.Name = Config<MetaDataConfig>.Current.CompareHeader;
        }

        private IEnumerable<string> GetUrls()
        {
            // A missing parameter gives an empty string, which still goes through the replace and
            // the parse.
            var requestQuery = RequestParamParser.InGet(Config<UrlConstants>.Current.QueryRequestParam, string.Empty);
            // The web server's rewrite passes the separator on escaped, so it arrives undecoded;
            // as a space it splits the items as a decoded one does.
            requestQuery = requestQuery.Replace(Config<UrlConstants>.Current.UrlItemsSeparator, " ");
            var urls = UrlBuilder.ParseProductUrls(requestQuery);

            return urls;
        }
    }
}
