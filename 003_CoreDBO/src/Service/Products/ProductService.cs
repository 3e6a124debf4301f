/*
 * Builds query criteria for the product catalogue, runs them, and copies a product together with
 * its related records. Most criteria are built up in layers. Category, attribute, bought, featured
 * and special-offer filters are combined with BuildInStockProductsCondition, which also requires a
 * product type that ProductTypeService currently enables. Queries run through the inherited
 * GetItems, GetCount and GetUniqueResult, or through Factory<Product>.Current, which the Instance
 * getter points at this same object. Duplicate rereads the source product, then each
 * DuplicateProduct* method queues commands on one shared CommonCommandManager, and nothing is
 * written until ExecuteAllCommandsInQueue runs at the end. Saves and deletes are passed on to
 * UpdateIndex and RemoveIndex by handlers wired in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using norteNia.Core.Commands;
using norteNia.Core.Utilities;
using norteNia.BLL.Utilities.Images;
using norteNia.DAL.Commands;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Categories;
using Core.DBO.Service.Products.ProductDuplication;
using Core.DBO.Static;

namespace Core.DBO.Service.Products
{
    public class ProductService : CoreDataService<Product>
    {
        /// <summary>
        /// Format for the copied Title, Reference and Url: the shortened source value, a hyphen,
        /// then the current tick count, so each copy gets different values.
        /// </summary>
        private const string duplicateTemplate = "{0}-{1}";
        /// <summary>
        /// Native SQL EXISTS filter filled with an attribute ID and a value ID. A product matches
        /// when it has a ProductsAttributes row for that attribute whose value is the given one or
        /// NULL, so a row with a NULL AttributeValueID matches any requested value.
        /// </summary>
        private const string ProductAttributeQuery = "exists(select [ProductAttributeID] from [ProductsAttributes] AS pa where pa.[ProductID] = [Products].[ProductID] AND pa.AttributeID = '{0}' and (pa.[AttributeValueID] = '{1}' OR pa.AttributeValueID IS null))";
        /// <summary>
        /// Guards creation of the single shared instance; every read of Instance takes this lock,
        /// not only the first.
        /// </summary>
        private static readonly object syncRoot = new object();
        private static ProductService instance;

        /// <summary>
        /// Creates the instance on first read and registers it as Factory&lt;Product&gt;.Current at
        /// that moment, so code that calls the static factory reaches this object and its save and
        /// delete handlers.
        /// </summary>
        public static ProductService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ProductService();
                        Factory<Product>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Protected so instances are obtained through Instance; saves and deletes raised by this
        /// service update the index through these handlers.
        /// </summary>
        protected ProductService()
        {
            this.EntitySaved += this.ProductSavedHandler;
            this.EntityDeleted += this.ProductDeletedHandler;
        }

        private void ProductSavedHandler(object sender, norteNia.Core.EventArguments.EventArgs<Product> e)
        {
            UpdateIndex(e.Item);
        }

        private void ProductDeletedHandler(object sender, norteNia.Core.EventArguments.EventArgs<Product> e)
        {
            RemoveIndex(e.Item);
        }

        /// <summary>
        /// Returns ProductID IN (a subquery over ProductCategory that selects Product.ProductID
        /// where Category.CategoryID equals categoryID), which picks the products linked to that
        /// category.
        /// </summary>
        public ICriterion BuildProductsInCategoryCondition(int? categoryID)
        {
            SelectQuery query = new SelectQuery(true);
            query.Mapping = EntityInfo<ProductCategory>.Current;
            query.AddColumn("Product.ProductID");
            query.Where = Expression.Equal("Category.CategoryID", categoryID);
            return Expression.In("ProductID", query);
        }

        /// <summary>
        /// Restricts ProductType.ProductTypeID to the IDs selected by a ProductType subquery
        /// filtered by ProductTypeService's enabled-types condition, so the result follows the
        /// current site options and modules.
        /// </summary>
        public ICriterion BuildEnabledProductsCondition()
        {
            SelectQuery query = new SelectQuery();
            query.Mapping = EntityInfo<ProductType>.Current;
            query.AddColumn("ProductTypeID");
            query.Where = ProductTypeService.Instance.GetEnabledTypesCondition();
            return Expression.In("ProductType.ProductTypeID", query);
        }

        /// <summary>
        /// Same subquery shape as BuildEnabledProductsCondition, but uses the user-enabled
        /// condition, which admits only the Inventory and Digital types.
        /// </summary>
        public ICriterion BuildUserEnabledProductsCondition()
        {
            SelectQuery query = new SelectQuery();
            query.Mapping = EntityInfo<ProductType>.Current;
            query.AddColumn("ProductTypeID");
            query.Where = ProductTypeService.Instance.GetUserEnabledTypesCondition();
            return Expression.In("ProductType.ProductTypeID", query);
        }

        /// <summary>
        /// A product passes when any of these holds: not out of stock with Quantity above 0, out of
        /// stock but with a StockPeriod set, ConstantStockLevel on, or Digital type; its type must
        /// also be enabled. Example: OutOfStock false with Quantity 0 fails the first branch and
        /// can pass only through constant stock or the Digital type. GetAvailability applies the
        /// same branches to a single loaded product.
        /// </summary>
        public ICriterion BuildInStockProductsCondition()
        {
            var inStockCondition = Expression.And(Expression.Equal("OutOfStock", false),
                                                  Expression.GreatThen("Quantity", 0));

            var onOrderCondition = Expression.And(Expression.Equal("OutOfStock", true),
                                                  Expression.NotEqual("StockPeriod.StockPeriodID", (IValueableExpression)null));

            var constantCondition = Expression.Equal("ConstantStockLevel", true);

            var condition = Expression.Or(inStockCondition, onOrderCondition);
            condition = Expression.Or(condition, constantCondition);

            var digitalProductCondition = Expression.Equal("ProductType.ProductTypeID", (int)ProductTypes.Digital);
            condition = Expression.Or(digitalProductCondition, condition);
            return Expression.And(condition, BuildEnabledProductsCondition());
        }

        /// <summary>
        /// ANDs one EXISTS clause per attribute value, so a product must carry every requested
        /// attribute. Because the condition starts from null, a null or empty list returns null.
        /// </summary>
        public ICriterion FilteredProductsCondition(List<AttributeValue> attributeValues)
        {
            ICriterion condition = null;

            if (attributeValues != null)
            {
                foreach (var attributeValue in attributeValues)
                {
                    var attributeCondition = Expression.NativeSql(
                        string.Format(ProductAttributeQuery,
                                      EscapeSqlValue(attributeValue.AttributeID),
                                      EscapeSqlValue(attributeValue.AttributeValueID)));
                    condition = Expression.And(condition, attributeCondition);
                }
            }
            return condition;
        }

        /// <summary>
        /// Doubles single quotes before a value is placed into the ProductAttributeQuery text, so
        /// O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public ICriterion BuildCategoryProductsCondition(int? categoryID, List<AttributeValue> attributeValues)
        {
            ICriterion productCondition = BuildProductsInCategoryCondition(categoryID);
            var attributesCondition = FilteredProductsCondition(attributeValues);
            return Expression.And(productCondition, attributesCondition);            
        }

        /// <summary>
        /// Keeps products whose BoughtCount is above 0 and that match the requested attributes; no
        /// type or stock filter is added here.
        /// </summary>
        private ICriterion BuildBoughtProductsCondition(List<AttributeValue> attributeValues)
        {
            return Expression.And(Expression.GreatThen("BoughtCount", 0), FilteredProductsCondition(attributeValues));
        }

        /// <summary>
        /// Returns at most maxCount matching products, highest BoughtCount first, loading only the
        /// given columns. columns is copied into a new List, so a null collection throws
        /// ArgumentNullException.
        /// </summary>
        public List<Product> GetBestSellerProducts(int maxCount, ICollection<IColumn> columns,
                                                   List<AttributeValue> attributeValues)
        {
            SelectQuery query = new SelectQuery();
            query.Where = BuildBoughtProductsCondition(attributeValues);
            query.MaxCount = maxCount;
            query.Columns = new List<IColumn>(columns);
            query.Order = Order.Desc("BoughtCount");
            return GetItems(query);
        }

        /// <summary>
        /// Pairs the BoughtCount filter with the enabled-type condition instead of an attribute
        /// filter.
        /// </summary>
        public ICriterion BuildBoughtEnabledProductsCondition()
        {
            return Expression.And(Expression.GreatThen("BoughtCount", 0), BuildEnabledProductsCondition());
        }

        /// <summary>
        /// Featured products that carry the requested attributes and pass the in-stock and
        /// enabled-type test.
        /// </summary>
        public ICriterion BuildFeaturedProductCondition(List<AttributeValue> attributeValues)
        {
            ICriterion condition = Expression.And(Expression.Equal("Featured", true), FilteredProductsCondition(attributeValues));
            condition = Expression.And(condition, BuildInStockProductsCondition());
            return condition;
        }

        /// <summary>
        /// Same composition as BuildFeaturedProductCondition, using the SpecialOffer flag instead.
        /// </summary>
        public ICriterion BuildSpecialOfferProductCondition(List<AttributeValue> attributeValues)
        {
            ICriterion condition = Expression.And(Expression.Equal("SpecialOffer", true), FilteredProductsCondition(attributeValues));
            condition = Expression.And(condition, BuildInStockProductsCondition());
            return condition;
        }

        public Product GetByUrl(string url)
        {
            return GetUniqueResult(Expression.Equal("Url", url));
        }

        public Product GetByReference(string reference)
        {
            return GetUniqueResult(Expression.Equal("Reference", reference));
        }

        public List<Product> GetProductsByUrls(IEnumerable<string> urls)
        {
            return GetItems(Expression.In("Url", urls));
        }

        /// <summary>
        /// True when the product with this ID passes the in-stock and enabled-type condition;
        /// Factory&lt;Product&gt;.Current is this instance once Instance has been read.
        /// </summary>
        public bool IsProductLive(int? productId, List<AttributeValue> attributeValues)
        {
            return Factory<Product>.Current.GetCount(Expression.And(Expression.Equal("ProductID", productId),
                                                                    BuildInStockProductsCondition())) > 0;
        }

        /// <summary>
        /// category must not be null, since its CategoryID is read directly.
        /// </summary>
        public int GetProductsCount(Category category, List<AttributeValue> attributeValues)
        {
            return GetCount(BuildCategoryProductsCondition(category.CategoryID, attributeValues));
        }

        /// <summary>
        /// No MaxCount is set, so every matching featured product is returned, in random order.
        /// </summary>
        public List<Product> GetRandomFeaturedProductList(List<AttributeValue> attributeValues)
        {
            var query = new SelectQuery();
            query.Where = BuildFeaturedProductCondition(attributeValues);
            query.Order = Order.Random();
            List<Product> list = Factory<Product>.Current.GetItems(query);
            return list;
        }

        public List<Product> GetEnabledProducts()
        {
            return Factory<Product>.Current.GetItems(BuildEnabledProductsCondition());
        }

        public List<Product> GetUserEnabledProducts()
        {
            return Factory<Product>.Current.GetItems(BuildUserEnabledProductsCondition());
        }

        /// <summary>
        /// Reads purchase pairs whose first product is in the list and whose second is not, so
        /// products already in the list are never suggested.
        /// </summary>
        static private List<AlsoBoughtProduct> GetAlsoBoughtProductsWithoutFiltering(ICollection<int> productIDList)
        {
          return Factory<AlsoBoughtProduct>.Current.GetItems(Expression.And(Expression.In("FirstProductID", productIDList),
                                                                       Expression.NotIn("SecondProduct.ProductID", productIDList)));
        }

        /// <summary>
        /// Suggests products bought together with the given ones, then narrows them to in-stock,
        /// enabled-type products that match the attributes.
        /// </summary>
        public List<Product> GetAlsoBoughtProducts(List<int> productIDList, List<AttributeValue> attributeValues)
        {
            List<AlsoBoughtProduct> boughtProducts = GetAlsoBoughtProductsWithoutFiltering(productIDList);
            // Returns early, so no IN query is built from an empty ID list.
            if (boughtProducts == null || boughtProducts.Count == 0)
            {
                return new List<Product>();
            }

            List<int> secondProductIDList = new List<int>();
            // Skips pairs whose second product has no ID and keeps each ID once; for example,
            // pairs (1,5), (2,5) and (2,7) give [5,7].
            foreach (AlsoBoughtProduct product in boughtProducts)
            {
                if (product.SecondProduct.ProductID != null)
                {
                    if (!secondProductIDList.Contains(product.SecondProduct.ProductID.Value))
                    {
                        secondProductIDList.Add(product.SecondProduct.ProductID.Value); 
                    }                    
                }
            }

            ICriterion condition = Expression.In("ProductID", secondProductIDList);
            condition = Expression.And(condition, BuildInStockProductsCondition());
            condition = Expression.And(condition, FilteredProductsCondition(attributeValues));
            // The suggestions come back in random order.
            List<Product> alsoBoughtProductsList = GetItems(condition, Order.Random());
            return alsoBoughtProductsList;
        }

        /// <summary>
        /// Maps the stock flags in the same order as BuildInStockProductsCondition. Digital is
        /// unlimited with Quantity 1. Out of stock with a StockPeriod is unlimited; out of stock
        /// without one is limited to 0. Constant stock is unlimited. Otherwise the product is
        /// limited to its Quantity, and a null product is limited to 0.
        /// </summary>
        public ProductAvailability GetAvailability(Product product)
        {
            if (product != null)
            {
                if (product.IsDigital)
                {
                    return new ProductAvailability {Limited = false, Quantity = 1};
                }

                if (product.OutOfStock)
                {
                    if (product.StockPeriod != null)
                    {
                        return new ProductAvailability {Limited = false};
                    }
                    return new ProductAvailability {Limited = true, Quantity = 0};
                }
                if (product.ConstantStockLevel)
                {
                    return new ProductAvailability {Limited = false};
                }
                return new ProductAvailability {Limited = true, Quantity = product.Quantity};
            }

            return new ProductAvailability {Limited = true, Quantity = 0};
        }

        /// <summary>
        /// Duplicates the products one at a time and stops at the first error, returning that
        /// result. Each earlier product was copied by its own executed queue.
        /// </summary>
        public CommandResultInfo Duplicate(List<Product> products, IImageDescriptor imageDescriptor)
        {
            string message = string.Empty;
            foreach (Product product in products)
            {
                var result = Duplicate(product, imageDescriptor);
                if (result.Result.Equals(CommandResults.Error))
                {
                    return result;
                }
            }
            return new CommandResultInfo(CommandResults.Success, message);
        }

        /// <summary>
        /// Rereads the product by ID so the copy takes its values from the stored record rather
        /// than the caller's object. It then queues the insert of the copy, followed by commands
        /// for attributes, images, categories, discount codes, related products and files, and runs
        /// the whole queue once.
        /// </summary>
        public DuplicateProductResult Duplicate(Product product, IImageDescriptor imageDescriptor)
        {
            CommonCommandManager commandManager = new CommonCommandManager();
            Product duplicate = new Product();
            product = GetByID(product.ProductID);
            DuplicateProductProperties(product, duplicate, commandManager);
            DuplicateProductAttributes(product, duplicate, commandManager);
            DuplicateProductImages(product, duplicate, commandManager, imageDescriptor);
            DuplicateProductCategories(product, duplicate, commandManager);
            DuplicateProductDiscountCodes(product, duplicate, commandManager);
            DuplicateRelatedProducts(product, duplicate, commandManager);
            DuplicateProductFiles(product, duplicate, commandManager);
            return new DuplicateProductResult(commandManager.ExecuteAllCommandsInQueue(), duplicate);
        }

        public void DuplicateProductProperties(Product product, Product duplicate, CommonCommandManager commandManager)
        {
            // One tick value is shared by Title, Reference and Url, so their suffixes match; for
            // example, Reference ABC with tick value T becomes ABC-T after ShrinkText(20, ...).
            string tick = DateTime.Now.Ticks.ToString();
            duplicate.ProductType = product.ProductType;
            duplicate.Title = string.Format(duplicateTemplate, product.Title.ShrinkText(200, string.Empty), tick);
            duplicate.Summary = product.Summary;
            duplicate.Description = product.Description;
            duplicate.Reference = string.Format(duplicateTemplate, product.Reference.ShrinkText(20, string.Empty), tick);
            duplicate.Url = string.Format(duplicateTemplate, product.Url.ShrinkText(20, string.Empty), tick);
            duplicate.Quantity = product.Quantity;
            duplicate.Price = product.Price;
            duplicate.MetaTitle = product.MetaTitle;
            duplicate.MetaKeywords = product.MetaKeywords;
            duplicate.MetaDescription = product.MetaDescription;
            duplicate.Featured = product.Featured;
            duplicate.OutOfStock = product.OutOfStock;
            duplicate.StockPeriod = product.StockPeriod;
            duplicate.Manufacturer = product.Manufacturer;
            duplicate.Supplier = product.Supplier;
            duplicate.ConstantStockLevel = product.ConstantStockLevel;
            duplicate.IncludeVAT = product.IncludeVAT;
            duplicate.IsDebugObject = product.IsDebugObject;
            // Only queued here. The insert is queued ahead of all the child-record commands that
            // Duplicate adds afterwards.
            commandManager.AddCommandToQueue(new SqlInsertItemCommand<Product>(duplicate));
        }

        /// <summary>
        /// Loads the source's attribute rows now and queues one copy command per row; the copies
        /// are written when the queue executes.
        /// </summary>
        public void DuplicateProductAttributes(Product product, Product duplicate, CommonCommandManager commandManager)
        {
            List<ProductAttribute> productAttributes =
                Factory<ProductAttribute>.Current.GetItems(Expression.Equal("Product.ProductID", product.ProductID));

            foreach (ProductAttribute productAttribute in productAttributes)
            {
                commandManager.AddCommandToQueue(new ProductAttributeDuplicateCommand(productAttribute, duplicate));
            }
        }

        /// <summary>
        /// Queues one image copy command per source image and passes imageDescriptor on to each
        /// command.
        /// </summary>
        public void DuplicateProductImages(Product product, Product duplicate, CommonCommandManager commandManager,
                                           IImageDescriptor imageDescriptor)
        {
            var productImages =
                Factory<ProductImage>.Current.GetItems(Expression.Equal("Product.ProductID", product.ProductID));
            foreach (ProductImage productImage in productImages)
            {
                ProductImageDuplicateCommand command = new ProductImageDuplicateCommand(productImage, duplicate, imageDescriptor);
                commandManager.AddCommandToQueue(command);
            }
        }

        public void DuplicateProductCategories(Product product, Product duplicate, CommonCommandManager commandManager)
        {
            List<ProductCategory> categories =
                Factory<ProductCategory>.Current.GetItems(Expression.Equal("Product.ProductID", product.ProductID));
            foreach (ProductCategory category in categories)
            {
                commandManager.AddCommandToQueue(new ProductCategoryDuplicateCommand(category, duplicate));
            }
        }

        public void DuplicateProductDiscountCodes(Product product, Product duplicate, CommonCommandManager commandManager)
        {
            List<DiscountCodeProduct> codes =
                Factory<DiscountCodeProduct>.Current.GetItems(Expression.Equal("Product.ProductID", product.ProductID));
            foreach (DiscountCodeProduct code in codes)
            {
                commandManager.AddCommandToQueue(new ProductDiscountCodeDuplicateCommand(code, duplicate));
            }
        }

        /// <summary>
        /// Copies relations from both sides. The flag passed to the command records which side the
        /// source held: true for rows matched on FirstProductID, false for rows matched on
        /// SecondProduct.ProductID.
        /// </summary>
        public void DuplicateRelatedProducts(Product product, Product duplicate, CommonCommandManager commandManager)
        {
            List<RelatedProduct> relatedProductsFirst =
                Factory<RelatedProduct>.Current.GetItems(Expression.Equal("FirstProductID", product.ProductID));

            foreach (RelatedProduct relatedProduct in relatedProductsFirst)
            {
                commandManager.AddCommandToQueue(new RelatedProductDuplicateCommand(relatedProduct, duplicate, true));
            }

            List<RelatedProduct> relatedProductsSecond =
                Factory<RelatedProduct>.Current.GetItems(Expression.Equal("SecondProduct.ProductID", product.ProductID));

            foreach (RelatedProduct relatedProduct in relatedProductsSecond)
            {
                commandManager.AddCommandToQueue(new RelatedProductDuplicateCommand(relatedProduct, duplicate, false));
            }
        }

        /// <summary>
        /// Files are matched on a plain ProductID column, while the other lookups go through the
        /// Product relation.
        /// </summary>
        public void DuplicateProductFiles(Product product, Product duplicate, CommonCommandManager commandManager)
        {
            List<ProductFile> files =
                Factory<ProductFile>.Current.GetItems(Expression.Equal("ProductID", product.ProductID));
            foreach (ProductFile file in files)
            {
                commandManager.AddCommandToQueue(new ProductFileDuplicateCommand(file, duplicate));
            }
        }

        /// <summary>
        /// Appends 1, 2, 3 and so on to the trimmed reference and returns the first candidate that
        /// no product uses; for example, if ABC1 is taken it returns ABC2. Each attempt runs its
        /// own count query.
        /// </summary>
        private string GetValidatedReference(string reference)
        {
            int count = 0;
            bool notExist = false;
            string validatedReference = string.Empty;
            while (!notExist)
            {
                count++;
                validatedReference = reference.Trim() + count;
                ICriterion condition = Expression.Equal("Reference", validatedReference);
                notExist = GetCount(condition) == 0;
            }
            return validatedReference;
        }

        /// <summary>
        /// Limits search to the Title column; each read returns a new array.
        /// </summary>
        public override string[] SearchColumns
        {
            get
            {
                return new[] {"Title"};
            }
        }
    }
}
