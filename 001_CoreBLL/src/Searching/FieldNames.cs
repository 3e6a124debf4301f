/*
 * Field name constants for the search index. The first eight equal the names CoreDocumentConverter
 * writes.
 */
namespace Core.BLL.Searching {
    public class FieldNames {
        public const string IdField = "Id";
        public const string TitleField = "Title";
        public const string ShortDescriptionField = "ShortDescription";
        public const string DescriptionField = "Description";
        public const string UrlField = "PageUrl";
        public const string ImageNameField = "ImageName";
        public const string EntityTypeField = "EntityType";
        public const string PriceField = "Price";

        /// <summary>
        /// Keys that the downloadable and enabled filters read from search results' custom
        /// properties.
        /// </summary>
        public const string IsDownloadableField = "IsDownloadable";
        public const string EnabledField = "Enabled";

        /// <summary>
        /// Prepended to each custom property key when the converter writes type-specific fields.
        /// </summary>
        public const string CustomFieldsPrefix = "cust_";
    }
}
