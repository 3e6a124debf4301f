/*
 * Keeps the category hierarchy and per-category product counts in memory for one web session. On
 * creation it loads every category into an ID lookup and a tree, and loads unfiltered product
 * totals. These stay fixed for the object's life. The filtered counts, taken for the customer's
 * current attribute values, are recomputed each time the attribute value storage raises its change
 * event. Public methods read these structures to return root categories, ordered children, the
 * ancestors of a category and the sub-categories with the most products.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Attributes;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Products;
using Core.Web.Objects.Shopping;
using norteNia.Core.Config;
using norteNia.Core.Model;
using norteNia.DAL.Model;
using norteNia.Core;
using Core.Web.Constants;




namespace Core.Web.Objects.Web
{
    public class CategoryStorage : ICategoryStorage
    {
        #region Singletone implementation

        /// <summary>
        /// One instance is stored per session under a configured key and created on first access.
        /// Without a session this returns null, so callers must handle null.
        /// </summary>
        public static CategoryStorage Instance
        {
            get
            {
                if (HttpContext.Current.Session != null)
                {
                    CategoryStorage _Instance = HttpContext.Current.Session[norteNia.Core.Config.Constants.Config<SessionKeys>.Current.CategoryStorage] as CategoryStorage;
                    if (_Instance == null)
                    {
                        _Instance = new CategoryStorage();
                        HttpContext.Current.Session[norteNia.Core.Config.Constants.Config<SessionKeys>.Current.CategoryStorage] = _Instance;
                    }
                    return _Instance;
                }
                return null;
            }
        }

        #endregion Singletone

        #region Class Variables

        /// <summary>
        /// Counts for the customer's attribute values, rebuilt by UpdateCache on every attribute
        /// change.
        /// </summary>
        private Dictionary<int?, CategoryProductCount> productCountsByCategoryIDs = null;
        /// <summary>
        /// Counts requested with no attribute values, filled once in the constructor and never
        /// refreshed.
        /// </summary>
        private Dictionary<int?, CategoryProductCount> totalProductCountsByCategoryIDs = null;
        private Tree<Category> categoryTree = null;
        private Dictionary<int?, Category> categoriesByIDs = null;

        #endregion Class Variables

        #region Constructors

        /// <summary>  Private constructor. </summary>
        private CategoryStorage()
        {
            FillConstantFields();
            UpdateCache();

            // Only the filtered counts follow attribute changes. The category tree, the ID lookup
            // and the totals keep their constructor-time values.
            AttributeValuesStorage.Instance.AttributeValuesChanged += new EventHandler(HandleAttributeValuesChanged);
        }

        #endregion Constructors

        #region Event Handlers

        private void HandleAttributeValuesChanged(object sender, EventArgs e)
        {
            UpdateCache();
        }

        #endregion Event Handlers

        #region Utility Methods

        private void UpdateCache()
        {
            // The counts are requested for the customer's current attribute values, while
            // FillTotalProductsCount passes null instead.
            List<AttributeValue> attributeValues = AttributeValuesStorage.Instance.CustomerAttributeValues;
            productCountsByCategoryIDs = CategoryProductCountService.Instance.GetProductCountsByCategoryIDs(attributeValues);
        }

        private void FillTotalProductsCount()
        {
            totalProductCountsByCategoryIDs = CategoryProductCountService.Instance.GetProductCountsByCategoryIDs(null);
        }

        private void FillCategoriesByIDs()
        {
            List<Category> categories = CategoryService.Instance.GetAll();

            categoriesByIDs = new Dictionary<int?, Category>(categories.Count);

            foreach (Category category in categories)
            {
                categoriesByIDs[category.CategoryID] = category;
            }

            categoryTree = new Tree<Category>();
            // The tree links items through these property paths, which must match Category's
            // members: CategoryID identifies a node and ParentCategory.CategoryID names its
            // parent.
            categoryTree.PrimaryPropertyName = "CategoryID";
            categoryTree.RelatedPropertyName = "ParentCategory.CategoryID";

            categoryTree.BuildTreeFromItems(categories);
        }

        private void FillConstantFields()
        {
            FillCategoriesByIDs();
            FillTotalProductsCount();
        }

        /// <summary>
        /// Collects the counts whose parent is categoryID, sorts them ascending, keeps the last
        /// maxCount and reverses them. For example, counts 5, 12 and 3 with maxCount 2 sort to 3,
        /// 5, 12, the range keeps 5 and 12, and the reverse returns 12 then 5.
        /// </summary>
        private List<CategoryProductCount> GetMostPopulatedSubCategoryCounts(int? categoryID, bool onlyEnabled, int maxCount)
        {
            List<CategoryProductCount> categoryProductCounts = new List<CategoryProductCount>();
            foreach (CategoryProductCount productCount in productCountsByCategoryIDs.Values)
            {
               if (productCount.ParentCategoryID == categoryID)
               {
                    if (productCount.Enabled || !onlyEnabled)
                    {
                        categoryProductCounts.Add(productCount);
                    }
               }
            }

            // List.Sort is not stable, so categories with equal product counts come back in no
            // guaranteed order.
            categoryProductCounts.Sort(CompareCategoriesByProductsCount);

            if (categoryProductCounts.Count > maxCount)
            {
                // maxCount must not be negative, since GetRange would then throw. Zero yields an
                // empty list.
                categoryProductCounts = categoryProductCounts.GetRange(categoryProductCounts.Count - maxCount, maxCount);
            }

            categoryProductCounts.Reverse();
            
            return categoryProductCounts;
        }

        private Category GetParent(Category category)
        {
            // The parent is looked up in the cached map, so the walk continues through cached
            // instances. A parent missing from the map returns null and ends the walk.
            if (category != null && category.ParentCategory != null && categoriesByIDs.ContainsKey(category.ParentCategory.CategoryID))
            {
                return categoriesByIDs[category.ParentCategory.CategoryID];
            }   
            return null;
        }

        private List<Category> GetCategories(ICollection<TreeNode<Category>> categoryNodes, bool onlyEnabled)
        {
            List<Category> categories = new List<Category>(categoryNodes.Count);
            foreach (TreeNode<Category> node in categoryNodes)
            {
                // Any value other than true counts as disabled, including null if Enabled is
                // nullable.
                bool enabled = node.Value.Enabled == true ? true : false;
                
                if (!onlyEnabled || enabled)
                {
                    categories.Add(node.Value);
                }
            }
            return categories;
        }

        #endregion Utility Methods

        #region Public Methods

        /// <summary>
        /// Orders by ascending ProductsCount. GetMostPopulatedSubCategoryCounts reverses the result
        /// afterwards to put the largest first.
        /// </summary>
        public static int CompareCategoriesByProductsCount(CategoryProductCount categoryProductCount1, CategoryProductCount categoryProductCount2)
        {
            if (categoryProductCount1.ProductsCount > categoryProductCount2.ProductsCount)
            {
                return 1;
            }
            else if (categoryProductCount1.ProductsCount < categoryProductCount2.ProductsCount)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Categories without an order number sort before numbered ones, and two unnumbered ones
        /// compare equal. For example, order numbers null, 2, 1 sort as null, 1, 2.
        /// </summary>
        public static int CompareCategoriesByOrder(Category category1, Category category2)
        {
            bool it1IsNull = category1.OrderNumber == null;
            bool it2IsNull = category2.OrderNumber == null;

            if (it1IsNull)
            {
                if (it2IsNull)
                {
                    return 0;
                }
            }

            if (it1IsNull)
            {
                return -1;
            }

            if (it2IsNull)
            {
                return 1;
            }

            if (category1.OrderNumber > category2.OrderNumber)
            {
                return 1;
            }

            if (category1.OrderNumber < category2.OrderNumber)
            {
                return -1;
            }

            return 0;
        }

        public List<Category> GetMostPopulatedSubCategories(int? categoryID, bool onlyEnabled, int maxCount)
        {
            List<CategoryProductCount> counts = GetMostPopulatedSubCategoryCounts(categoryID, onlyEnabled, maxCount);
            List<Category> categories = new List<Category>(counts.Count);
            
            foreach(CategoryProductCount count in counts)
            {
                // Counts whose category is not in the cached map are skipped, so the result can be
                // shorter than the counts list.
                if (categoriesByIDs.ContainsKey(count.CategoryID))
                {
                    categories.Add(categoriesByIDs[count.CategoryID]);
                }
            }
            
            return categories;
        }

        public int GetProductsCount(int? categoryID)
        {
            // A category with no count entry reports 0 rather than failing the dictionary lookup.
            if (!productCountsByCategoryIDs.ContainsKey(categoryID))
            {
                return 0;
            }
            return productCountsByCategoryIDs[categoryID].ProductsCount;
        }

        public int GetTotalProductsCount(int? categoryID)
        {
            if (!totalProductCountsByCategoryIDs.ContainsKey(categoryID))
            {
                return 0;
            }
            return totalProductCountsByCategoryIDs[categoryID].ProductsCount;
        }

        /// <summary>  Gets the category with the specified url, or null if
        ///            such category was not found. </summary>
        public Category GetCategoryByUrl(string url)
        {
            // This is a linear scan with a case-sensitive ordinal match, and the first match in
            // dictionary order is returned.
            foreach (Category category in categoriesByIDs.Values)
            {
                if (category.Url.Equals(url))
                {
                    return category;
                }
            }

            return null;
        }

        public List<Category> GetRootCategories(bool onlyEnabled)
        {
            // The root node's direct children are the top-level categories.
            ICollection<TreeNode<Category>> categoryNodes = categoryTree.Root.Childs;
            List<Category> categories = GetCategories(categoryNodes, onlyEnabled);
            categories.Sort(CompareCategoriesByOrder);
            return categories;
        }

        public List<Category> GetSubCategories(int? categoryID, bool onlyEnabled)
        {
            // A null ID returns an empty list rather than the top level, which GetRootCategories
            // serves.
            if (categoryID == null)
            {
                return new List<Category>();
            }
            
            // An ID not present in the tree gives a null node, handled below as an empty result.
            TreeNode<Category> categoryNode = categoryTree.FindNode((int)categoryID);

            if (categoryNode == null)
            {
                return new List<Category>();
            }

            List<Category> categories = GetCategories(categoryNode.Childs, onlyEnabled);
            categories.Sort(CompareCategoriesByOrder);
            return categories;
        }

        public List<Category> GetParentCategories(Category category)
        {
            List<Category> categories = new List<Category>();
            
            // The walk starts at the category itself but adds only ancestors, nearest first. For C
            // under B under A, the result is [B, A].
            Category parent = category;
            while(parent != null)
            {
                parent = GetParent(parent);

                if (parent != null)
                {
                    categories.Add(parent);
                }
            }

            return categories;
        }

        #endregion Public Methods
    }
}
