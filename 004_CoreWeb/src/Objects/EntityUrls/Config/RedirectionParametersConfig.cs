using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Objects.EntityUrls.Config
{
    /// <summary>
    /// Keys and values of the parameters handed from one admin page to the next on a redirection;
    /// the tab IDs are the IDs of the editors' tab items.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/RedirectionParametersConfig.xml")]
    public class RedirectionParametersConfig : Config<RedirectionParametersConfig>
    {
        /// <summary>
        /// Parameter naming the tab that the editor opens with.
        /// </summary>
        public string ActiveTabKey = "ActiveTab";

        public string DetailsTabKey = "DetailsTab";
        public string EditOrderItemsTabID = "OrderItemsTab";
        public string EditProductKitItemsTabID = "ItemsTab";
        public string HelpArticleModulesTabID = "ModulesTab";
        public string AttributeCategoriesTabID = "AttributeCategoriesTab";
        public string EditCategoryProductsTabID = "CategoryProductsTab";
        public string EditMediaCategoryFilesTabID = "MediaCategoryFilesTab";
        public string EditMediaFileCategoriesTabID = "MediaFileCategoriesTab";
        public string EditRelatedAttributesTabID = "RelatedAttributesTab";
        public string EditRelatedCategoriesTabID = "RelatedCategoriesTab";
        public string EditRelatedProductsTabID = "RelatedProductsTab";
    }
}
