/*
 * Serves the home page. It binds the popup result view to the session action result, fills page
 * metadata from the default content page, and tells attribute filter controls to show filters
 * limited to customer attributes. The content page is fetched from ContentPageManager.Default and
 * cached in a field, so OnLoad and any other reader on the same page object share one instance.
 */
using System.Collections.Generic;

using norteNia.BLL.Web;
using norteNia.BLL.Security;
using norteNia.BLL.Files;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Content;
using Core.DBO.Service.Content;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.DBO.Service.Customers;
using Core.DBO.Static;
using Core.Web.Controls.Common;
using Core.Web.Controls.Products;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Web;

namespace Core.Web
{
    public partial class Default : BaseFrontPage, IContentPage, IAttributeDependentControl
    {
        #region Fields

        /// <summary>
        /// Read from the site options on every access; being static, it does not depend on the page
        /// instance.
        /// </summary>
        protected static bool IsFeaturedEnabled
        {
            get
            {
                return SiteOptionsCollection.Instance.CheckOption(SiteOptions.FeaturedProductEnabled);
            }
        }
        #endregion
        /// <summary>
        /// On Init
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            ActionResultView.ActionResultSource = ApplicationInstance.Instance.SessionActionResult;
        }

        /// <summary>
        /// On Load
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            Metadata.Description = ContentPage.MetaDescription;
            Metadata.Keywords = ContentPage.MetaKeywords;
            // A non-empty MetaTitle wins for both Title and Name; otherwise the plain Title fills
            // both, e.g. an empty MetaTitle with Title "Home" gives Title and Name "Home".
            if (!string.IsNullOrEmpty(ContentPage.MetaTitle))
            {
                Metadata.Title = ContentPage.MetaTitle;
                Metadata.Name = ContentPage.MetaTitle;
            }
            else
            {
                Metadata.Title = ContentPage.Title;
                Metadata.Name = ContentPage.Title;
            }
        }

        #region IContentPage
        /// <summary>
        /// Страница контента по умолчанию
        /// </summary>
        private ContentPage contentPage;

        /// <summary>
        /// Страница контента
        /// </summary>
        public ContentPage ContentPage
        {
            get
            {
                // Cached for the lifetime of this page object; if ContentPageManager.Default
                // returns null, the lookup repeats on the next access.
                if (contentPage == null)
                {
                    contentPage = ContentPageManager.Default;
                }
                return contentPage;
            }
        }
        #endregion

        #region IAttributeDependentControl
        /// <summary>
        /// Отображить фильтры
        /// </summary>
        public bool DisplayFilters
        {
            get { return true; }
        }

        /// <summary>
        /// Параметры выборки для фильтра атрибутов
        /// </summary>
        public ICriterion AttributesCriterion
        {
            get
            {
                // Limits the attribute selection to records whose IsCustomerAttribute property is
                // true.
                return Expression.Equal("IsCustomerAttribute", true);
            }
        }

        /// <summary>
        /// Выбранные значения атрибутов
        /// </summary>
        public ICollection<AttributeValue> SelectedValues { get; set; }
        #endregion
    }
}
