/*
 * Fills empty page metadata fields for products, categories and content pages from templates
 * stored in global settings, substituting $-tags. Each FillDefaultMetaData overload writes a field
 * only when that field is null or empty and the matching setting is non-empty, so metadata set
 * explicitly on the page wins. The ParseMetaData overloads apply plain case-sensitive string
 * replacement: products support $Title, $StoreName, $CompanyName and $Price, categories $Name,
 * $StoreName and $CompanyName, and content pages $Title, $StoreName and $CompanyName. Content
 * pages get no default title.
 */
namespace Core.Web.Objects.Utility
{
    #region using

    using System;
    using Core.DBO.Entity.Categories;
    using norteNia.BLL.Common;
    using Core.DBO.Static;
    using Core.DBO.Entity.Products;
    using norteNia.Core.Currency;
    using Core.DBO.Entity.Content;
        
    #endregion

    public class MetaDataUtility
    {
        #region consts

        /// <summary>
        /// Tags are matched literally and case-sensitively, so "$title" stays in the output
        /// unchanged.
        /// </summary>
        const string TitleTag = "$Title";
        const string NameTag = "$Name";
        const string PriceTag = "$Price";
        const string StoreNameTag = "$StoreName";
        const string CompanyNameTag = "$CompanyName";
        #endregion
                
        /// <summary>
        /// One shared helper formats the product price for the $Price tag.
        /// </summary>
        private static readonly CurrencyHelper currencyHelper = new CurrencyHelper();
        
        public static void FillDefaultMetaData(PageMetadata metaData, Product product)
        {
            // A title already set on the page is kept; the template is used only to fill a blank.
            if (string.IsNullOrEmpty(metaData.Title))
            {
                var title = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.ProductMetaTitle);
                if (!string.IsNullOrEmpty(title))
                {
                    // With the setting "$Title | $StoreName", product title "Lamp" and store name
                    // "Shop", the title becomes "Lamp | Shop".
                    metaData.Title = ParseMetaData(title, product);
                }
            }

            if (string.IsNullOrEmpty(metaData.Keywords))
            {
                var keywords = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.ProductMetaKeywords);
                if (!string.IsNullOrEmpty(keywords))
                {
                    metaData.Keywords = ParseMetaData(keywords, product);
                }
            }
            
            if (string.IsNullOrEmpty(metaData.Description))
            {
                var description = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.ProductMetaDescription);
                if (!string.IsNullOrEmpty(description))
                {
                    metaData.Description = ParseMetaData(description, product);
                }
            }
        }

        public static string ParseMetaData(string metaData, Product product)
        {
            // If a replacement value is null, string.Replace removes the tag, so a missing title
            // yields text with the tag simply gone.
            string result = metaData.Replace(TitleTag, product.Title);
            result = result.Replace(StoreNameTag, GlobalSettingsCollection.Instance.StoreNameValue);
            result = result.Replace(CompanyNameTag, GlobalSettingsCollection.Instance.CompanyNameValue);
            // The price is formatted as text by UserMoney before it is inserted.
            result = result.Replace(PriceTag, currencyHelper.UserMoney(product.Price));
            return result;
        }

        /// <summary>
        /// Same fill-only-blanks flow as the product overload, but it reads the category settings
        /// and parses with the category overload.
        /// </summary>
        public static void FillDefaultMetaData(PageMetadata metaData, Category category)
        {
            if (string.IsNullOrEmpty(metaData.Title))
            {
                var title = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.CategoryMetaTitle);
                if (!string.IsNullOrEmpty(title))
                {
                    metaData.Title = ParseMetaData(title, category);
                }
            }

            if (string.IsNullOrEmpty(metaData.Keywords))
            {
                var keywords = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.CategoryMetaKeywords);
                if (!string.IsNullOrEmpty(keywords))
                {
                    metaData.Keywords = ParseMetaData(keywords, category);
                }
            }

            if (string.IsNullOrEmpty(metaData.Description))
            {
                var description = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.CategoryMetaDescription);
                if (!string.IsNullOrEmpty(description))
                {
                    metaData.Description = ParseMetaData(description, category);
                }
            }
        }

        public static string ParseMetaData(string metaData, Category category)
        {
            // Category templates support no $Title or $Price; those tags stay in the text
            // literally.
            string result = metaData.Replace(NameTag, category.Name);
            result = result.Replace(StoreNameTag, GlobalSettingsCollection.Instance.StoreNameValue);
            result = result.Replace(CompanyNameTag, GlobalSettingsCollection.Instance.CompanyNameValue);
            return result;
        }

        public static void FillDefaultMetaData(PageMetadata metaData, ContentPage contentPage)
        {
            
            // Keywords and description only; the content page title is never filled from settings.
            if (string.IsNullOrEmpty(metaData.Keywords))
            {
                var keywords = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.ContentPageMetaKeywords);
                if (!string.IsNullOrEmpty(keywords))
                {
                    metaData.Keywords = ParseMetaData(keywords, contentPage);
                }
            }

            if (string.IsNullOrEmpty(metaData.Description))
            {
                var description = GlobalSettingsCollection.Instance.GetStringValue(GlobalSettings.ContentPageMetaDescription);
                if (!string.IsNullOrEmpty(description))
                {
                    metaData.Description = ParseMetaData(description, contentPage);
                }
            }
        }

        public static string ParseMetaData(string metaData, ContentPage contentPage)
        {
            // $Name and $Price are not replaced for content pages and stay in the text literally.
            string result = metaData.Replace(TitleTag, contentPage.Title);
            result = result.Replace(StoreNameTag, GlobalSettingsCollection.Instance.StoreNameValue);
            result = result.Replace(CompanyNameTag, GlobalSettingsCollection.Instance.CompanyNameValue);
            return result;
        }

        #region Constructors and destructor

        /// <summary>
        /// All other members are static, so an instance is not needed to use them.
        /// </summary>
        public MetaDataUtility()
        { }

        #endregion
    }
}
