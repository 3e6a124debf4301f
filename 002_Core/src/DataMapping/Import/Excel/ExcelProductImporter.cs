/*
 * Saves each spreadsheet row as a product. The row's Reference finds an existing product, or a new
 * one is made. Columns named in ProductMappingConfig fill its fields, and the product is saved
 * before its category and attribute links are rewritten with SQL built from the config's
 * templates. The constructor loads every category, attribute and attribute value into in-memory
 * lookups. Rows that create new categories or values add them to these lookups, so later rows of
 * the same import reuse them. ParseItem catches each row's exceptions, so a bad row becomes an
 * error and the import goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.DAL.Common;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Model;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Model;

using Core.DBO;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Objects.Handlers.Import;

using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.DataMapping.Import.Excel
{
    public class ExcelProductImporter : ExcelEntityImporter<Product>
    {
        /// <summary>
        /// Column names and SQL templates, taken from ProductMappingConfig.Current on each access.
        /// </summary>
        protected ProductMappingConfig Mapping
        {
            get
            {
                return ProductMappingConfig.Current;
            }
        }

        /// <summary>
        /// Called before a row creates a product; what it throws fails the row (the site's product
        /// limit).
        /// </summary>
        public Action CheckNewProduct { get; set; } = delegate { };

        /// <summary>
        /// Categories keyed by their exact, case-sensitive name; when names are duplicated, the
        /// category loaded last wins.
        /// </summary>
        private readonly Dictionary<String, Category> categoriesByName;

        /// <summary>
        /// All attributes in depth-first order; each attribute's Name is looked up as a column in
        /// every row.
        /// </summary>
        private readonly List<Attribute> attributes;

        /// <summary>
        /// Attribute values keyed as "AttributeID/Value": attribute 7 with value Red has the key
        /// "7/Red".
        /// </summary>
        private readonly Dictionary<String, AttributeValue> attributeValuesByValue;

        /// <summary>
        /// Reads all categories, attributes and attribute values here, once. After that, the
        /// lookups are only extended by this importer and not reloaded from the database.
        /// </summary>
        public ExcelProductImporter(IObjectFormatter formatProvider)
            : base(formatProvider)
        {
            this.categoriesByName = BuildCategoriesDictionary();
            this.attributes = BuildAttributesList();
            this.attributeValuesByValue = BuildValuesDictionary();
        }

        /// <summary>
        /// Any exception from a row is logged and added to errors, and the null result skips that
        /// row without stopping the import. This covers a missing required column, an unreadable
        /// flag, an unknown model type, or a throw from CheckNewProduct.
        /// </summary>
        public override Product ParseItem(IDictionary<String, String> data, ImportErrorMode errorMode, ImportOverrideMode overrideMode, List<String> errors, List<String> warnings)
        {
            try
            {
                return ImportProduct(data, overrideMode, warnings);
            }
            catch (Exception ex)
            {
                Log("Error: {0}", ex.Message);
                errors.Add(ex.Message);
            }

            return null;
        }

        private Product ImportProduct(IDictionary<String, String> data, ImportOverrideMode overrideMode, ICollection<String> warnings)
        {
            Product product = null;

            // The Reference column must exist, but an empty value skips the lookup and always
            // leads to a new product.
            var reference = GetStringValue(data, Mapping.Reference, true);

            if (!String.IsNullOrEmpty(reference))
            {
                product = ProductService.Instance.GetByReference(reference);

                if (product == null)
                {
                    warnings.Add(String.Format("Could not find Product with Reference = \"{0}\". New product will be created.",reference));
                    Log("Warn: Could not find Product with Reference = \"{0}\". New product will be created.", reference);
                }
                else if (ImportOverrideMode.ImportOnlyNew.Equals(overrideMode))
                {
                    // Under ImportOnlyNew, an existing product is left unchanged and the row
                    // yields null with a warning. Under any other mode, the existing product is
                    // updated.
                    warnings.Add(String.Format("Product with Reference = \"{0}\" did not imported, to override existing products use ImportOverrideMode.OvverideExisting.", reference));
                    Log("Warn: Product with Reference = \"{0}\" did not imported, to override existing products use ImportOverrideMode.OvverideExisting.", reference);
                    
                    return null;
                }
            }

            // Reached for an empty reference or a reference with no match. CheckNewProduct runs
            // before anything is created, so if it throws, no product is made.
            if (product == null)
            {
                CheckNewProduct();
                product = new Product();
            }

            return ImportProduct(product, data);
        }

        /// <summary>
        /// Saves before relating, because the link SQL needs the product's ID. If a later step
        /// throws, the saved product stays and the row is still reported as an error.
        /// </summary>
        private Product ImportProduct(Product product, IDictionary<String, String> data)
        {
            FillProduct(data, product);

            product.Save();

            // Category links are rewritten only when the row has a Categories column; a row
            // without that column keeps its existing links.
            if (Mapping.IncludeCategories && data.ContainsKey(Mapping.Categories))
            {
                RelateCategories(data, product);
            }

            // Attribute links are rewritten for every row. The delete runs even when no attribute
            // column has a value, so such a row loses all of its attribute links.
            if (Mapping.IncludeAttributes)
            {
                RelateAttributes(data, product);
            }

            return product;
        }

        /// <summary>
        /// Overwrites every mapped field from the row. Model type, Title, Reference and Summary
        /// must be present, as must Quantity, Price and the five flag columns, or the row fails.
        /// Description, Google ID and the meta fields become empty text when their column is
        /// absent, and stock period, manufacturer and supplier become null.
        /// </summary>
        private void FillProduct(IDictionary<String, String> data, Product product)
        {
            product.ProductType = GetModelType(data, Mapping.ModelType);

            product.Title = GetStringValue(data, Mapping.Title, true);
            product.Reference = GetStringValue(data, Mapping.Reference, true);
            product.Summary = GetStringValue(data, Mapping.Summary, true);
            product.Description = GetStringValue(data, Mapping.Description);

            // A null parse result is stored as 0 for Quantity, and likewise as 0 for Price below.
            product.Quantity = GetValueOrDefault<int>(GetIntValue(data, Mapping.Quantity));
            product.Price = GetValueOrDefault<decimal>(GetDecimalValue(data, Mapping.Price));

            product.OutOfStock = GetBoolValue(data, Mapping.OutOfStock);
            product.ConstantStockLevel = GetBoolValue(data, Mapping.ConstantInStock);
            product.Featured = GetBoolValue(data, Mapping.Featured);
            product.SpecialOffer = GetBoolValue(data, Mapping.SpecialOffer);
            product.IncludeVAT = GetBoolValue(data, Mapping.IncludeVAT);

            product.StockPeriod = GetStockPeriod(data, Mapping.StockPeriod);

            product.GoogleBaseID = GetStringValue(data, Mapping.GoogleID);
            product.MetaTitle = GetStringValue(data, Mapping.MetaTitle);
            product.MetaDescription = GetStringValue(data, Mapping.MetaDescription);
            product.MetaKeywords = GetStringValue(data, Mapping.MetaKeywords);

            product.Manufacturer = GetManufacturer(data, Mapping.Manufacturer);
            product.Supplier = GetSupplier(data, Mapping.Supplier);

            // The file has no url column; a product without one gets it from its title.
            if (String.IsNullOrEmpty(product.Url))
            {
                product.Url = ToUrl(product.Title);
            }

            // Runs last, after Title and Reference are set, because for a new product it may save
            // the product.
            UpdateProductImage(product, GetStringValue(data, Mapping.ImageUrl));
        }

        /// <summary>
        /// The url slug the subscription offer editor makes of a title: " &amp; " becomes "-and-",
        /// each run of other characters than letters, digits, '-' and '_' one "_", in lower case.
        /// </summary>
        private static String ToUrl(String title)
        {
            // Example: "Fish & Chips Deluxe!" first becomes "Fish-and-Chips Deluxe!", then the
            // space and the "!" each become "_", and lowering the case gives
            // "fish-and-chips_deluxe_".
            return Regex.Replace(title.Replace(" & ", "-and-"), "[^\\d\\w\\-_]+", "_").ToLower();
        }

        private Dictionary<String, AttributeValue> BuildValuesDictionary()
        {
            var allValues = Factory<AttributeValue>.Current.GetAll();
            var resultList = new Dictionary<string, AttributeValue>(allValues.Count);

            foreach (var val in allValues)
            {
                // Keyed by attribute and value text, as equal values may belong to different
                // attributes.
                resultList[val.AttributeID + "/" + val.Value] = val;
            }

            return resultList;
        }
        
        private Dictionary<String, Category> BuildCategoriesDictionary()
        {
            var allCategories = Factory<Category>.Current.GetAll();
            var categoriesByName = new Dictionary<string, Category>(allCategories.Count);

            foreach (var cat in allCategories)
            {
                categoriesByName[cat.Name] = cat;
            }

            return categoriesByName;
        }

        private List<Attribute> BuildAttributesList()
        {
            var attributes = new List<Attribute>();
            // Flattening starts below the root, and the root's own value is not added.
            var representation = BuildTree();

            this.AddAttributesLevel(representation.Root, attributes);

            return attributes;
        }

        private Tree<Attribute> BuildTree()
        {
            var representation = new Tree<Attribute>();

            representation.PrimaryPropertyName = "AttributeID";
            representation.RelatedPropertyName = "ParentAttribute.AttributeID";
            representation.BuildTree(null);

            return representation;
        }

        /// <summary>
        /// Adds each child and then that child's descendants before moving to the next sibling: a
        /// root with children A (which has child A1) and B yields A, A1, B.
        /// </summary>
        private void AddAttributesLevel(TreeNode<Attribute> node, ICollection<Attribute> collection)
        {
            if (node.Childs != null)
            {
                foreach (var subNode in node.Childs)
                {
                    collection.Add(subNode.Value);
                    this.AddAttributesLevel(subNode, collection);
                }
            }
        }

        #region Data mapping

        /// <summary>
        /// Throws ImportException when the column is missing, is empty or names no ProductType by
        /// Name. The message shows the text given, which is empty when the column is missing.
        /// </summary>
        private ProductType GetModelType(IDictionary<String, String> data, String columnName)
        {
            String modelTypeName = String.Empty;
            ProductType modelType = null;

            if (data.ContainsKey(columnName))
            {
                modelTypeName = data[columnName];
                
                if (!String.IsNullOrEmpty(modelTypeName))
                {
                    modelType = Factory<ProductType>.Current.GetUniqueResult(Expression.Equal("Name", modelTypeName));
                }
            }

            if (modelType == null)
            {
                throw new ImportException(String.Format("Please specify Product Model Type ({0} is undefined).", modelTypeName));
            }

            return modelType;
        }

        /// <summary>
        /// Matched by Name. A missing column leaves null, which clears any stock period the product
        /// had.
        /// </summary>
        private StockPeriod GetStockPeriod(IDictionary<String, String> data, String columnName)
        {
            StockPeriod period = null;

            if (data.ContainsKey(columnName))
            {
                period = Factory<StockPeriod>.Current.GetUniqueResult(Expression.Equal("Name", data[columnName]));
            }

            return period;
        }

        /// <summary>
        /// Manufacturer here and Supplier below are matched by Title, and a missing column likewise
        /// leaves null.
        /// </summary>
        private Manufacturer GetManufacturer(IDictionary<String, String> data, String columnName)
        {
            Manufacturer manufacturer = null;

            if (data.ContainsKey(columnName))
            {
                manufacturer = Factory<Manufacturer>.Current.GetUniqueResult(Expression.Equal("Title", data[columnName]));
            }

            return manufacturer;
        }

        private Supplier GetSupplier(IDictionary<String, String> data, String columnName)
        {
            Supplier supplier = null;

            if (data.ContainsKey(columnName))
            {
                supplier = Factory<Supplier>.Current.GetUniqueResult(Expression.Equal("Title", data[columnName]));
            }

            return supplier;
        }

        /// <summary>
        /// Nothing happens for an empty file name or for noimage.png. Otherwise, a new main image
        /// record is added only when none of the product's images has this file name; images the
        /// product already has are not changed here.
        /// </summary>
        private void UpdateProductImage(Product product, String fileName)
        {
            ProductImage productImage = null;

            if (!String.IsNullOrEmpty(fileName) && !"noimage.png".Equals(fileName))
            {
                // A new product has no ID yet, so the lookup is skipped and the product is saved
                // first: a new image record must point to a stored product.
                if (product.ProductID != null)
                {
                    ICriterion productEqualCriteria = Expression.And(Expression.Equal("Product.ProductID", product.ProductID), Expression.Equal("FileName", fileName));
                    productImage = Factory<ProductImage>.Current.GetUniqueResult(productEqualCriteria);
                }
                else
                {
                    product.Save();
                }

                // Both branches arrive here: either a lookup found no image, or a new product has
                // just been saved and so has an ID.
                if (productImage == null && product.ProductID != null)
                {
                    productImage = new ProductImage
                    {
                        Product = product,
                        FileName = fileName,
                        IsMain = true
                    };

                    productImage.Save();
                }
            }
        }

        /// <summary>
        /// Builds one batch that deletes all of the product's category links and then inserts one
        /// link per name, and runs it as a single command. Each character of CategoriesSeparator
        /// splits the text, and empty pieces are skipped, but names are not trimmed. With ";" as
        /// the separator, "Shoes;;Sale;" gives Shoes and Sale, while "Shoes; Sale" gives Shoes and
        /// " Sale".
        /// </summary>
        private void RelateCategories(IDictionary<String, String> data, Product product)
        {
            var categoryNames = data[Mapping.Categories].Split(Mapping.CategoriesSeparator.ToCharArray());
            var relateCategoriesSql = new StringBuilder();

            relateCategoriesSql.AppendFormat(Mapping.UnrelateAllCategoriesScriptTemplate, product.ProductID);
            relateCategoriesSql.AppendLine();
            foreach (var name in categoryNames)
            {
                if (!String.IsNullOrEmpty(name))
                {
                    var category = GetOrCreateCategory(name);
                    // A name repeated within one row adds the same link twice.
                    relateCategoriesSql.AppendFormat(Mapping.RelateCategoryScriptTemplate, product.ProductID, category.CategoryID);
                    relateCategoriesSql.AppendLine();
                }
            }
            Database.Current.ExecuteNonQuery(relateCategoriesSql.ToString());
        }

        /// <summary>
        /// An unknown name is saved at once as an enabled category with a url made by ToUrl, and
        /// cached so that later rows reuse it.
        /// </summary>
        private Category GetOrCreateCategory(String categoryName)
        {
            Category category;
            if (this.categoriesByName.ContainsKey(categoryName))
            {
                category = this.categoriesByName[categoryName];
            }
            else
            {
                category = new Category
                {
                    Name = categoryName,
                    Url = ToUrl(categoryName),
                    Enabled = true
                };
                category.Save();
                this.categoriesByName[categoryName] = category;
            }

            return category;
        }

        /// <summary>
        /// An attribute's column is found by the attribute's exact Name; an absent or empty cell
        /// leaves that attribute unlinked.
        /// </summary>
        private void RelateAttributes(IDictionary<String, String> data, Product product)
        {
            var relateSql = new StringBuilder();

            relateSql.AppendFormat(Mapping.UnrelateAllAttributesScriptTemplate, product.ProductID);
            relateSql.AppendLine();
            foreach (var attribute in this.attributes)
            {
                if (data.ContainsKey(attribute.Name) && !String.IsNullOrEmpty(data[attribute.Name]))
                {
                    var attributeStringValue = data[attribute.Name];
                    var attributeValue = GetOrCreateValue(attribute, attributeStringValue);
                    relateSql.AppendFormat(Mapping.RelateAttributeScriptTemplate, product.ProductID, attribute.AttributeID, attributeValue.AttributeValueID);
                    relateSql.AppendLine();
                }
            }
            Database.Current.ExecuteNonQuery(relateSql.ToString());
        }

        /// <summary>
        /// A new value is saved immediately and cached, so the same text for the same attribute in
        /// later rows reuses it.
        /// </summary>
        private AttributeValue GetOrCreateValue(Attribute attribute, String attributeStringValue)
        {
            AttributeValue attributeValue;
            // Lookup is by the attribute and the value text, so only a value of this attribute is
            // related.
            var key = attribute.AttributeID + "/" + attributeStringValue;
            if (this.attributeValuesByValue.ContainsKey(key))
            {
                attributeValue = this.attributeValuesByValue[key];
            }
            else
            {
                attributeValue = new AttributeValue
                {
                    AttributeID = attribute.AttributeID,
                    Value = attributeStringValue
                };
                attributeValue.Save();
                this.attributeValuesByValue[key] = attributeValue;
            }

            return attributeValue;
        }

        #endregion
    }
}
