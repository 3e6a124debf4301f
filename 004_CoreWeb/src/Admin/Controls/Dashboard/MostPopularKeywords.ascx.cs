/*
 * Dashboard control that, on load, asks the Lucene click-counting service for the configured
 * number of most popular keywords. It hands that list to the tags control together with four link
 * and item templates from the Lucene configuration.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Service.Lucene;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Dashboard
{
    public partial class MostPopularKeywords : BaseDashboardRenderer
    {
        /// <summary>
        /// Read when the control instance is created, so each request uses the count configured at
        /// that moment.
        /// </summary>
        private int popularKeywordsCount = Config<LuceneConfig>.Current.MostPopularKeywordsCount;

        protected override void OnLoad(EventArgs e)
        {
            IList<string> popularKeywords = LuceneClickCountingService.Instance.MostPopularKeywords(popularKeywordsCount);
            tags.LinkWithHtmlItemTemplate = Config<LuceneConfig>.Current.LinkWithHtmlItemTemplate;
            tags.Template = Config<LuceneConfig>.Current.LinkToStorefrontSearchResultsPageTemplate;
            tags.UrlTemplate = Config<LuceneConfig>.Current.LinkToStorefrontSearchResultsPageUrlTemplate;
            tags.ItemTemplate = Config<LuceneConfig>.Current.MostPopularKeywordsItemTemplate;

            tags.ItemList = popularKeywords;
        }
    }
}
