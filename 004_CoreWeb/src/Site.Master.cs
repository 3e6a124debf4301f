using System.Text;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using Core.DBO.Static;
using Core.Web.Controls.Layout;
using Core.Web.Controls.Products;

namespace Core.Web
{
    /// <summary>
    /// Master page of the storefront. Pages reach the related products area and the quick search
    /// field through it.
    /// </summary>
    public partial class Site : BaseMasterPage
    {
        /// <summary>
        /// Controls of the markup.
        /// </summary>
        protected RelatedProductContainer RelatedProducts;
        protected SearchSection Search;

        public RelatedProductContainer RelatedProductsArea
        {
            get { return RelatedProducts; }
        }

        /// <summary>
        /// Client ID of the quick search text box, which a search results page gives the focus.
        /// </summary>
        public string SearchFieldID
        {
            get { return Search.SearchFieldID; }
        }

        public string Styles
        {
            get { return Resources != null ? Resources.GenerateAllCssLinks(Context) : string.Empty; }
        }

        /// <summary>
        /// The front-end prefix from the settings and the page's title, joined by ": " when both
        /// are there.
        /// </summary>
        public string PageTitle
        {
            get
            {
                StringBuilder pageTitle = new StringBuilder(GlobalSettingsCollection.Instance.FrontendMetaTitlePrefixValue);
                if (!string.IsNullOrEmpty(Metadata.Title))
                {
                    if (pageTitle.Length > 0)
                    {
                        pageTitle.Append(": ");
                    }
                    pageTitle.Append(Metadata.Title);
                }
                return pageTitle.ToString();
            }
        }

        public override ResourcesManager Resources
        {
            get { return Global.FrontEndResourceManager; }
        }
    }
}
