using System;
using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Categories;
using norteNia.DAL.Queries;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Core.DBO.Entity.Products;
using norteNia.DAL.Queries.Orders;
using norteNia.DAL.MetaData;
using norteNia.DAL.Commands;
using norteNia.Core.Ajax;
using System.Collections;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity;
using Core.DBO.Entity.ProductKits;
using norteNia.Core.EventArguments;
using norteNia.Core.Model;
using Core.DBO.Service.Products;
using norteNia.Core.Commands;


namespace Core.DBO.Service.Categories
{
    /// <summary>
    /// Represents a set of Category instances.
    /// The class manage the Category instances and communicate via SQL with DB.
    /// </summary>
    public class CategoryService : CoreDataService<Category>, ITreeService    
    {
        /// <summary>
        /// Max order number.
        /// </summary>
        public const int MaxOrderNumber = 10000;


        /// <summary>
        /// Single instance.
        /// </summary>
        private static volatile CategoryService instance;
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static readonly object syncRoot = new object();

  
  
        /// <summary>
        /// Creates the single instance on first access and registers it as
        /// Factory&lt;Category&gt;.Current, so code that goes through the factory uses this
        /// service. The lock makes sure only one thread creates it; every later access still takes
        /// the lock.
        /// </summary>
        public static CategoryService Instance {
           get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new CategoryService();
                        Factory<Category>.Current = instance;
                            
                    }
                    return instance;
                }
            }
        }

       

        /// <summary>
        /// The constructor is private so the only instance comes from Instance. The handlers attach
        /// once, so each save or delete of a category runs them one time.
        /// </summary>
        private CategoryService(): base()
        {
            EntitySaving += new EventHandler<CommandEventArgs<Category>>(CategorySavingHandler);
            EntitySaved += new EventHandler<norteNia.Core.EventArguments.EventArgs<Category>>(CategorySavedHandler);
            EntityDeleted += new EventHandler<norteNia.Core.EventArguments.EventArgs<Category>>(CategoryDeletedHandler);
        }

        /// <summary>
        /// Determines saving of category. Order number initialize for new categories.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs that contains category.</param>
        private static void CategorySavingHandler(object sender, CommandEventArgs<Category> e)
        {
            // New categories get MaxOrderNumber, so they sort after categories already reordered
            // by Reorder, which numbers from 0 upward. Several new categories share 10000, and
            // their order among themselves is left to the database.
            Category category = e.Item;
            if (category.IsNew)
            {
                category.OrderNumber = MaxOrderNumber;
            }
        }

        /// <summary>
        /// Keeps the search index in step with the saved category; this handler runs after the
        /// save, not before it.
        /// </summary>
        private void CategorySavedHandler(object sender, norteNia.Core.EventArguments.EventArgs<Category> e) {
            UpdateIndex(e.Item);
        }

        /// <summary>
        /// Drops the deleted category from the search index so searches no longer return it.
        /// </summary>
        private void CategoryDeletedHandler(object sender, norteNia.Core.EventArguments.EventArgs<Category> e) {
            RemoveIndex(e.Item);
        }

        /// <summary>
        /// Builds the criterion to get only enabled categories.
        /// </summary>
        /// <returns>Criterion.</returns>
        public ICriterion BuildEnabledCriterion() {
            return Expression.Equal("Enabled", true);
        }

        /// <summary>
        /// Gets categories this product belongs to.
        /// </summary>
        /// <param name="productID">Product ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetProductCategories(int? productID, bool onlyEnabled) {
            // A subquery of category IDs from the product-category link table, used in the IN
            // below, so categories come back without duplicates even when a product is linked to
            // one twice.
            SelectQuery productCategoriesIDSql = new SelectQuery(true);
            productCategoriesIDSql.Mapping = EntityInfo<ProductCategory>.Current;
            productCategoriesIDSql.AddColumn("Category.CategoryID");
            productCategoriesIDSql.Where = Expression.Equal("Product.ProductID", productID);

            ICriterion where = Expression.In("CategoryID", productCategoriesIDSql);
            if (onlyEnabled) {
                where = Expression.And(where, BuildEnabledCriterion());
            }
            return Current.GetItems(where, Order.Asc("OrderNumber"));
        }

        /// <summary>
        /// Gets categories in which products are placed in.
        /// </summary>
        /// <param name="productsID">Products ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetProductCategories(List<int> productsID, bool onlyEnabled) {
            // Same as the single-product overload, but over a list of product IDs; a category
            // shared by several of the products appears once.
            SelectQuery productCategoriesIDSql = new SelectQuery(true);
            productCategoriesIDSql.Mapping = EntityInfo<ProductCategory>.Current;
            productCategoriesIDSql.AddColumn("Category.CategoryID");
            productCategoriesIDSql.Where = Expression.In("Product.ProductID", productsID);

            ICriterion where = Expression.In("CategoryID", productCategoriesIDSql);
            if (onlyEnabled) {
                where = Expression.And(where, BuildEnabledCriterion());
            }
            return Current.GetItems(where, Order.Asc("OrderNumber"));
        }

        /// <summary>
        /// Gets categories.
        /// </summary>
        /// <param name="categoriesID">List of categories ID.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetCategories(List<int> categoriesID) {
            SelectQuery query = new SelectQuery();
            query.Where = Expression.In("CategoryID", categoriesID);
            query.Order = Order.Asc("OrderNumber");
            List<Category> categories = Current.GetItems(query);
            return categories;
        }

        /// <summary>
        /// Gets list of non root categories.
        /// </summary>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetNonRootCategories(bool onlyEnabled) {
            SelectQuery query = new SelectQuery();
            // A category counts as non-root only when its parent ID is neither 0 nor null; both
            // values mean "no parent" in this tree, as GetRootCategories shows.
            query.Where = Expression.NotEqual("ParentCategory.CategoryID", 0).And(Expression.NotEqual("ParentCategory.CategoryID", null));
            if (onlyEnabled) {
                query.AddWhereClause(BuildEnabledCriterion());
            }
            query.Order = Order.Asc("OrderNumber");
            return Current.GetItems(query);
        }

        /// <summary>
        /// Gets list of categories that have no parent category.
        /// </summary>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetRootCategories(bool onlyEnabled) {
            SelectQuery query = new SelectQuery();
            // Root categories are those whose parent ID is 0 or null; both must be checked because
            // either may be stored.
            query.Where = Expression.Equal("ParentCategory.CategoryID", 0).Or(Expression.Equal("ParentCategory.CategoryID", null));
            if (onlyEnabled) {
                query.AddWhereClause(BuildEnabledCriterion());
            }
            query.Order = Order.Asc("OrderNumber");
            return Current.GetItems(query);
        }

        /// <summary>
        /// Gets list of categories that have the same parent category ID.
        /// </summary>
        /// <param name="categoryID">Parent category ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetSubCategories(int? categoryID, bool onlyEnabled) {
            SelectQuery query = new SelectQuery();
            query.Where = GetSubCategoriesCriterion(categoryID, onlyEnabled);
            query.Order = Order.Asc("OrderNumber");
            return Current.GetItems(query);
        }

        /// <summary>
        /// Gets category count that have the specified parent category ID.
        /// </summary>
        /// <param name="categoryID">Parent category ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>Category count.</returns>
        public int GetSubcategoriesCount(int? categoryID, bool onlyEnabled) {
            return GetCount(GetSubCategoriesCriterion(categoryID, onlyEnabled));
        }

        /// <summary>
        /// Gets criterion for sub categories.
        /// </summary>
        /// <param name="categoryID">Parent category ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>Criterion.</returns>
        private ICriterion GetSubCategoriesCriterion(int? categoryID, bool onlyEnabled) {
            // A null categoryID asks for children of a null parent; children stored with parent ID
            // 0 are not matched here.
            ICriterion criterion = Expression.Equal("ParentCategory.CategoryID", categoryID);
            if (onlyEnabled) {
                criterion = Expression.And(criterion, BuildEnabledCriterion());
            }
            return criterion;
        }

        /// <summary>
        /// Gets list of all categories below the given parent category.
        /// </summary>
        /// <param name="categoryID">Parent category ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetAllSubCategories(int? categoryID, bool onlyEnabled) {
            SelectQuery query = new SelectQuery();
            query.Where = Expression.Equal("ParentCategory.CategoryID", categoryID);
            if (onlyEnabled) {
                query.AddWhereClause(BuildEnabledCriterion());
            }
            query.Order = Order.Asc("OrderNumber");

            // Depth-first, pre-order walk: each subcategory is followed at once by all of its
            // descendants, each level sorted by OrderNumber. There is one query for each category
            // visited, and a cycle in the parent links would never end. With onlyEnabled, a
            // disabled category hides its whole subtree, enabled children included.
            List<Category> result = new List<Category>();
            List<Category> subCategories = Current.GetItems(query);
            foreach (Category subCategory in subCategories) {
                result.Add(subCategory);
                result.AddRange(GetAllSubCategories(subCategory.CategoryID, onlyEnabled));
            }
            return result;
        }

        /// <summary>
        /// Gets list of ID of all subcategories for given category.
        /// </summary>
        /// <param name="categoryID">Parent category ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <returns>List of categories ID.</returns>
        public List<int?> GetAllSubCategoriesID(int? categoryID, bool onlyEnabled) {
            SelectQuery query = new SelectQuery();
            query.Where = Expression.Equal("ParentCategory.CategoryID", categoryID);
            if (onlyEnabled) {
                query.AddWhereClause(BuildEnabledCriterion());
            }
            query.Order = Order.Asc("OrderNumber");
            // Loads only CategoryID, since the walk needs nothing else; the same pre-order and
            // subtree rule as GetAllSubCategories applies.
            query.AddColumn("CategoryID");

            List<int?> result = new List<int?>();
            List<Category> subCategories = Current.GetItems(query);
            foreach (Category subCategory in subCategories) {
                result.Add(subCategory.CategoryID);
                result.AddRange(GetAllSubCategoriesID(subCategory.CategoryID, onlyEnabled));
            }
            return result;
        }
        
        /// <summary>
        /// Gets categories that have with not empty subcategories according to filter.
        /// </summary>
        /// <param name="categoryID">Parent category ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <param name="attributeValues">Filter attribute values.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetNotEmptySubCategories(int? categoryID, bool onlyEnabled, List<AttributeValue> attributeValues) {
            SelectQuery query = new SelectQuery();
            // Keeps only direct children of categoryID whose own subtree holds a filtered product.
            query.Where = Expression.And(Expression.Equal("ParentCategory.CategoryID", categoryID), NotEmptySubCategoriesCondition(categoryID, onlyEnabled, attributeValues));
            query.Order = Order.Asc("OrderNumber");
            return Current.GetItems(query);           
        }

        /// <summary>
        /// Gets condition that ensures, that category is not empty according to search filter.
        /// </summary>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <param name="attributeValues">Filter attribute values.</param>
        /// <returns>Criterion.</returns>
        public ICriterion NotEmptyCondition(bool onlyEnabled, List<AttributeValue> attributeValues) {
            // Subquery of product IDs that pass the attribute filter; ProductService decides what
            // an empty or null filter matches.
            SelectQuery productsWithFilterSQL = new SelectQuery(true);
            productsWithFilterSQL.Mapping = EntityInfo<Product>.Current;
            productsWithFilterSQL.AddColumn("ProductID");
            productsWithFilterSQL.Where = ProductService.Instance.FilteredProductsCondition(attributeValues);

            SelectQuery query = new SelectQuery(true);
            query.AddColumn("ProductCategoryID");
            query.Mapping = EntityInfo<ProductCategory>.Current;
            // Correlated EXISTS: each outer category row is tied to the link table through its own
            // CategoryID, so a category is kept only when at least one filtered product is linked
            // straight to it. Products in its subcategories do not count.
            query.Where = Expression.And(Expression.Equal("Category.CategoryID", Expression.Property("CategoryID", EntityInfo<Category>.Current)), Expression.In("Product.ProductID", productsWithFilterSQL));
            ICriterion itemExists = Expression.Exists(query);

             if (onlyEnabled) {
                itemExists = Expression.And(itemExists, BuildEnabledCriterion());                
            }
            return itemExists;
        }

        /// <summary>
        /// Gets condition that ensures that subcategories are not empty.
        /// </summary>
        /// <param name="categoryID">Parent category ID.</param>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <param name="attributeValues">Filter attribute values.</param>
        /// <returns>Criterion.</returns>
        public ICriterion NotEmptySubCategoriesCondition(int? categoryID, bool onlyEnabled, List<AttributeValue> attributeValues) {
            // Each direct child of categoryID is matched only when a category in its own subtree,
            // the child included, holds a filtered product.
            SelectQuery productsWithFilterSQL = new SelectQuery(true);
            productsWithFilterSQL.Mapping = EntityInfo<Product>.Current;
            productsWithFilterSQL.AddColumn("ProductID");
            productsWithFilterSQL.Where = ProductService.Instance.FilteredProductsCondition(attributeValues);

            ICriterion itemExists = Expression.Equal("CategoryID", null);
            foreach (Category child in GetSubCategories(categoryID, onlyEnabled)) {
                // The subtree ID list is loaded now, one query per category, and inlined as an IN
                // list.
                List<int?> subtreeID = GetAllSubCategoriesID(child.CategoryID, onlyEnabled);
                subtreeID.Add(child.CategoryID);
                SelectQuery query = new SelectQuery(true);
                query.AddColumn("ProductCategoryID");
                query.Mapping = EntityInfo<ProductCategory>.Current;
                query.Where = Expression.And(Expression.In("Category.CategoryID", subtreeID), Expression.In("Product.ProductID", productsWithFilterSQL));
                itemExists = Expression.Or(itemExists, Expression.And(Expression.Equal("CategoryID", child.CategoryID), Expression.Exists(query)));
            }

            if (onlyEnabled) {
                itemExists = Expression.And(itemExists, BuildEnabledCriterion());                
            }                       
            return itemExists;
        }

        /// <summary>
        /// Gets category by url.
        /// </summary>
        /// <param name="url">Url for search.</param>
        /// <returns>Category.</returns>
        public Category GetByUrl(string url) {
            // GetUniqueResult expects at most one match, so Url should be unique among categories.
            return GetUniqueResult(Expression.Equal("Url", url));
        }

        /// <summary>
        /// Looks up a category by Name; names must be unique for GetUniqueResult.
        /// </summary>
        public Category GetByName(string name) {
            return GetUniqueResult(Expression.Equal("Name", name));
        }

        /// <summary>
        /// Gets not empty categories according to filter.
        /// </summary>
        /// <param name="onlyEnabled">True if get only enabled categories, otherwise - false.</param>
        /// <param name="attributeValues">Filter attribute values.</param>
        /// <returns>List of categories.</returns>
        public List<Category> GetNotEmptyCategories(bool onlyEnabled, List<AttributeValue> attributeValues) {
            return Current.GetItems(NotEmptyCondition(onlyEnabled, attributeValues), Order.Asc("OrderNumber"));            
        }

        /// <summary>
        /// Gets parent for category.
        /// </summary>
        /// <param name="category">Category.</param>
        /// <returns>Parent category or null.</returns>
        public Category GetParent(Category category) {            
            // Returns null for a null category or one with no parent object. A parent ID that
            // points to no row also gives null, which ends GetParents.
            Category result = null;
            if ((category != null) && (category.ParentCategory != null)) {
                result = GetUniqueResult(Expression.Equal("CategoryID", category.ParentCategory.CategoryID));
            }
            return result;
        }

        /// <summary>
        /// Gets all parents (grandparents) for particular category.
        /// </summary>
        /// <param name="category">Category.</param>
        /// <returns>List of parent categories.</returns>
        public List<Category> GetParents(Category category) {
            // Walks up one query per level. The list runs from the nearest parent to the root and
            // leaves out the category itself; a cycle in the parent links would loop forever.
            List<Category> categories = new List<Category>();
            Category parent = category;
            while (parent != null) {
                parent = GetParent(parent);
                if (parent != null) {
                    categories.Add(parent);
                }
            }
            return categories;
        }

        /// <summary>
        /// Gets categories for kit.
        /// </summary>
        /// <param name="kit">Product kit.</param>
        /// <returns>List of categories or null.</returns>
        public List<Category> GetKitCategories(ProductKit kit) {
            // A null kit gives null, not an empty list, so callers must check for null.
            List<Category> categories = null;
            if (kit != null) {
                SelectQuery query = new SelectQuery(true);
                query.Mapping = EntityInfo<ProductKitCategory>.Current;
                query.AddColumn("Category.CategoryID");
                query.Where = Expression.Equal("Kit.ProductKitID", kit.ProductKitID);
                categories = GetItems(Expression.In("CategoryID", query));
            }
            return categories;
        }

        /// <summary>
        /// Creates command to change category order number.
        /// </summary>
        /// <param name="id">Category id.</param>
        /// <param name="order">Category order.</param>
        /// <returns>Category order number update command.</returns>
        private static ICommand CreateReorderCommand(int id, int order) {
            // One UPDATE per category that sets only OrderNumber, so the save events, the
            // MaxOrderNumber rule and index updates do not run.
            UpdateQuery sql = new UpdateQuery();
            sql.AddWhereClause(Expression.Equal("CategoryID", id));
            sql.AddValue("OrderNumber", order);
            return new SqlUpdateCommand(sql, EntityInfo<Category>.Current);
        }

        /// <summary>
        /// Reorders categories.
        /// </summary>
        /// <param name="reorderList">List of category id in requered order.</param>
        /// <returns>Reorder result.</returns>
        public CommandResultInfo Reorder(List<int> reorderList) {
            // Positions are numbered from 0 in list order; for example [7, 3, 9] gives 7→0, 3→1,
            // 9→2. IDs left out keep their old numbers, and a repeated ID takes the later
            // position.
            CommonCommandManager manager = new CommonCommandManager();
            int order = 0;
            foreach (int id in reorderList) {
                manager.AddCommandToQueue(CreateReorderCommand(id, order));
                order++;
            }
            return manager.ExecuteAllCommandsInQueue(false);
        }

        #region ITreeService Members

        ///<summary>
        /// Gets next nesting level.
        /// </summary>
        /// <param name="id">Parent item id. Null if root.</param>
        /// <returns>Nested items.</returns>
        public IEnumerable<ITreeNode> GetLevel(int? id) {
            // A null id gives the root level, whether roots store a 0 or null parent; disabled
            // categories are included.
            List<Category> categories = (id == null) ? GetRootCategories(false) : GetSubCategories(id, false);
            List<ITreeNode> nodes = new List<ITreeNode>(categories.Count);
            foreach (Category cat in categories) {
                nodes.Add(new TreeNode(cat));
            }
            return nodes.ToArray();
        }

        #endregion
    }
}
