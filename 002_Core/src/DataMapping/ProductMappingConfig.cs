/*
 * Holds the spreadsheet column names and options that the product importer reads, with defaults
 * set by the field initializers. The ConfigProvider attribute names an XML file under
 * Config/DataMapping as the source. Each column field holds the header text a sheet must use, and
 * headers are matched exactly.
 */
using System;

using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DataMapping
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/DataMapping/ProductMappingConfig.xml")]
    public class ProductMappingConfig : Config<ProductMappingConfig>
    {
        public String ModelType = "Product Model Type";
        public String Title = "Title";
        public String Reference = "Reference";
        public String Summary = "Summary";
        public String Description = "Description";

        public String Price = "Price";
        public String Quantity = "Quantity";
        public String OutOfStock = "Out of Stock";
        public String StockPeriod = "Stock Period";
        public String IncludeVAT = "Include VAT";
        public String ConstantInStock = "Constant in Stock";

        public String Featured = "Featured";
        public String SpecialOffer = "Special Offer";

        public String ImageUrl = "Image Url";

        public String GoogleID = "Google ID";
        public String MetaTitle = "Meta Title";
        public String MetaDescription = "Meta Description";
        public String MetaKeywords = "Meta Keywords";

        public String Manufacturer = "Manufacturer";
        public String Supplier = "Supplier";

        public String Categories = "Categories";

        public String ExportDirectory = "UserFiles/Export/Products/";
        public String FileNameTemplate = "ProductExport.xml";
        public String VariantModelType = "Variant";
        public String TableName = "Products";

        /// <summary>
        /// When either flag is false, ImportProduct leaves that kind of link untouched.
        /// </summary>
        public Boolean IncludeCategories = true;
        public Boolean IncludeAttributes = true;

        /// <summary>
        /// Every character of this string acts as a separator, not the string as a whole.
        /// </summary>
        public String CategoriesSeparator = ";";

        public String VariantReferenceFormat = "{0}-{1}";

        /// <summary>
        /// SQL templates filled by String.Format: {0} is the product ID, {1} the category or
        /// attribute ID, and {2} the attribute value ID. The delete runs first in the same batch as
        /// the inserts, so the product's links are replaced.
        /// </summary>
        public String UnrelateAllCategoriesScriptTemplate = "DELETE FROM [ProductCategories] where [ProductID] = {0}";
        public String RelateCategoryScriptTemplate = "INSERT INTO [ProductCategories] ([ProductID],[CategoryID],[IsDebugObject]) VALUES ({0}, {1}, 0)";

        public String UnrelateAllAttributesScriptTemplate = "DELETE FROM [ProductsAttributes] where [ProductID] = {0}";
        public String RelateAttributeScriptTemplate = "INSERT INTO [ProductsAttributes] ([ProductID], [AttributeID], [AttributeValueID], [IsDebugObject]) VALUES ({0}, {1}, {2}, 0)";

        public String ClearAttributeValueScriptTemplate = "DELETE FROM [ProductVariantAttributeValues] WHERE [ProductVariantID] = {0}";
        public String AssignAttributeValueScriptTemplate = "INSERT INTO [ProductVariantAttributeValues] ([ProductVariantID], [AttributeValueID],[IsDebugObject]) VALUES ({0}, {1}, 0)";

        /// <summary>
        /// Here {0} is the attribute value being updated and {1} is its new parent.
        /// </summary>
        public String SetAttributeValueParentScriptTemplate = "update [AttributeValues] set [ParentAttributeValueID] = {1} where [AttributeValueID] = {0}";
    }
}
