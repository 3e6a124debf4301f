/*
 * Finds products, categories and content pages linked to autocompletion keywords through binding
 * tables, in two modes: items linked to at least one of the given keywords, or items linked to
 * every one of them. For each non-empty keyword, the generic helpers build an EXISTS subquery over
 * the binding entity. That subquery requires an enabled keyword with that exact text and a binding
 * row pointing at the outer item's primary key. These subqueries are joined with OR or AND and
 * handed to the related entity's factory. All-words searches first count the matching keyword rows
 * and stop early when any word is unknown or disabled. The EntityType methods merge the typed
 * results as ISearchableItem.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.AutoCompletionKeywords;
using norteNia.DAL.Queries;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Content;
using Core.DBO.Static;
using norteNia.DAL.Common;

namespace Core.DBO.Service.AutoCompletionKeywords
{
    public class AutoCompletionEntitiesService
    {
        /// <summary>
        /// Message for the DBException raised when the all-words pre-check counts more enabled
        /// keyword rows than distinct input words.
        /// </summary>
        private const string severalKeywordsWithTheSameTextExceptionText = "AutoCompletionKeywords table contains several keywords with the same text";
        /// <summary>
        /// Message for the NotImplementedException thrown by GetItemsRelatedToKeywords for any
        /// SearchType other than AllWords and LeastOneWord.
        /// </summary>
        private const string unsupportedSearchTypePassedExceptionText = "No search types, except AllWords, LeastOneWord are supported";

        
        private static readonly object syncRoot = new Object();
        private static AutoCompletionEntitiesService instance;

        /// <summary>
        /// Lazily created shared instance; the lock is taken on every read, so at most one instance
        /// is created even under concurrent first access.
        /// </summary>
        public static AutoCompletionEntitiesService Instance
        {
                get 
                {
                        lock (syncRoot) 
                        {
                                if (instance == null) 
                                        instance = new AutoCompletionEntitiesService();
                        }

                        return instance;
                }
        }



        
        /// <summary>
        /// Builds EXISTS(select from the binding table where the keyword is valid and the binding
        /// row's related-item column equals the related table's key). For products, this means
        /// AutoCompletedProduct rows whose Product.ProductID equals the outer Product's ProductID
        /// and whose keyword has the given text and is enabled. The key is referenced through the
        /// related entity's own mapping, which ties the subquery to the row being filtered by the
        /// outer query.
        /// </summary>
        private ICriterion BuildRelatedItemsExistCriterion<TRelatedEntity, TBindingEntity>(
            string keyword, string relatedItemIDColumn, string relatedTablePrimaryKeyColumn)
            where TRelatedEntity : class, IBusinessObject, new()
            where TBindingEntity : class, IBusinessObject, new()
        {
            SelectQuery query = new SelectQuery(true);
            
            query.Mapping = EntityInfo<TBindingEntity>.Current;
            ICriterion joinCriterion =
                Expression.Equal(relatedItemIDColumn,
                    Expression.Property(relatedTablePrimaryKeyColumn, EntityInfo<TRelatedEntity>.Current));
            // Text and Enabled are both required, so a disabled keyword never links any item.
            ICriterion keywordCriterion = BuildKeywordValidCriterion(keyword);
            query.Where = Expression.And(keywordCriterion, joinCriterion);

            ICriterion result =
                Expression.Exists(query);

            return result;
        }

        /// <summary>
        /// Exact text match on the keyword entity plus Enabled = true; used inside each binding
        /// subquery.
        /// </summary>
        private ICriterion BuildKeywordValidCriterion(string keyword)
        {
            ICriterion byKeywordText =
                Expression.Equal(Expression.Property("Text", EntityInfo<AutoCompletionKeyword>.Current),
                    keyword);
            ICriterion isEnabled = Expression.Equal(Expression.Property("Enabled", EntityInfo<AutoCompletionKeyword>.Current),
                    true);
            ICriterion andResult = Expression.And(byKeywordText, isEnabled);

            return andResult;
        }

        /// <summary>
        /// One EXISTS criterion per keyword, in input order. Null and empty keywords are skipped,
        /// so the list can be empty even for a non-empty input, and repeated keywords produce
        /// repeated criteria.
        /// </summary>
        private List<ICriterion> BuildRelatedItemsExistCriterionList<TRelatedEntity, TBindingEntity>(
            IEnumerable<string> keywords, string bindingTableRelatedEntityIDColumn,
            string relatedTablePrimaryKeyColumn)
            where TRelatedEntity : class, IBusinessObject, new()
            where TBindingEntity : class, IBusinessObject, new()
        {
            List<ICriterion> result = new List<ICriterion>();
            foreach (string keyword in keywords)
            {
                if (string.IsNullOrEmpty(keyword))
                    continue;
                
                result.Add(
                    BuildRelatedItemsExistCriterion<TRelatedEntity, TBindingEntity>(
                        keyword, bindingTableRelatedEntityIDColumn, relatedTablePrimaryKeyColumn));
            }

            return result;
        }

        /// <summary>
        /// Product links are stored in AutoCompletedProduct: 'Product.ProductID' is the binding
        /// row's path to the product and 'ProductID' is the product key it must equal.
        /// </summary>
        public List<Product> GetProductsRelatedToAtLeastOneKeyword(List<string> keywords)
        {
            List<Product> result =
                GetItemsRelatedToAtLeastOneKeyword<Product, AutoCompletedProduct>
                    (keywords, "Product.ProductID", "ProductID");

            return result;
        }

        /// <summary>
        /// Same pattern as products, using the AutoCompletedCategory binding and the category key.
        /// </summary>
        public List<Category> GetCategoriesRelatedToAtLeastOneKeyword(List<string> keywords)
        {
            List<Category> result =
                GetItemsRelatedToAtLeastOneKeyword<Category, AutoCompletedCategory>
                    (keywords, "Category.CategoryID", "CategoryID");

            return result;
        }

        public List<ContentPage> GetContentPagesRelatedToAtLeastOneKeyword(List<string> keywords)
        {
            return
                GetItemsRelatedToAtLeastOneKeyword<ContentPage, AutoCompletedContentPage>
                    (keywords, "ContentPage.ContentPageID", "ContentPageID");
        }

        /// <summary>
        /// Runs the EntityType dispatch once per kind and concatenates products, then categories,
        /// then content pages; null or empty keywords give an empty list.
        /// </summary>
        public List<ISearchableItem> GetAllItemsRelatedToAtLeastOneKeyword(List<string> keywords)
        {
            List<ISearchableItem> result = new List<ISearchableItem>();

            List<ISearchableItem> products = GetItemsRelatedToAtLeastOneKeyword(keywords, EntityType.Product);
            result.AddRange(products);

            List<ISearchableItem> categories = GetItemsRelatedToAtLeastOneKeyword(keywords, EntityType.Category);
            result.AddRange(categories);

            List<ISearchableItem> contentPages = GetItemsRelatedToAtLeastOneKeyword(keywords, EntityType.ContentPage);
            result.AddRange(contentPages);

            return result;
        }

        /// <summary>
        /// EntityType is tested as bit flags, so a combined value fetches each included kind in the
        /// order products, categories, content pages. A value with none of the three flags returns
        /// an empty list.
        /// </summary>
        public List<ISearchableItem> GetItemsRelatedToAtLeastOneKeyword(List<string> keywords, EntityType entitySearchType)
        {
            if (!ShouldContinueAtLeastOneWordSearch(keywords))
                return new List<ISearchableItem>();

            List<ISearchableItem> result = new List<ISearchableItem>();

            if ((entitySearchType & EntityType.Product) == EntityType.Product)
                result.AddRange(
                    GetProductsRelatedToAtLeastOneKeyword(keywords).ConvertAll<ISearchableItem>(delegate(Product x) { return x; }));

            if ((entitySearchType & EntityType.Category) == EntityType.Category)
                result.AddRange(
                    GetCategoriesRelatedToAtLeastOneKeyword(keywords).ConvertAll<ISearchableItem>(delegate(Category x) { return x; }));

            if ((entitySearchType & EntityType.ContentPage) == EntityType.ContentPage)
                result.AddRange(
                    GetContentPagesRelatedToAtLeastOneKeyword(keywords).ConvertAll<ISearchableItem>(delegate(ContentPage x) { return x; }));

            return result;
        }

        /// <summary>
        /// Example: keywords ['red', '', 'shoe'] give two EXISTS criteria joined with OR, returning
        /// items linked to enabled 'red' or enabled 'shoe'. A list holding only null or empty
        /// strings passes the first check but yields no criteria, and the Count guard turns that
        /// into an empty list.
        /// </summary>
        private List<TRelatedEntity> GetItemsRelatedToAtLeastOneKeyword<TRelatedEntity, TBindingEntity>(
            List<string> keywords, string bindingTableRelatedEntityIDColumn, string relatedTablePrimaryKeyColumn)
            where TRelatedEntity : class, IBusinessObject, new()
            where TBindingEntity : class, IBusinessObject, new()
        {

            if (!ShouldContinueAtLeastOneWordSearch(keywords))
                return new List<TRelatedEntity>();

            List<ICriterion> criterions =
                BuildRelatedItemsExistCriterionList<TRelatedEntity, TBindingEntity>(
                    keywords, bindingTableRelatedEntityIDColumn, relatedTablePrimaryKeyColumn);

            // BuildOrCriterion returns null for an empty list, so this guard keeps a null
            // criterion away from the factory.
            if (criterions.Count > 0) //to avoid errors when passing empty list
            {
                ICriterion cumulativeCriterion = BuildOrCriterion(criterions);
                return Factory<TRelatedEntity>.Current.GetItems(cumulativeCriterion);
            }
            
            return new List<TRelatedEntity>();
        }

        /// <summary>
        /// Left-folds the criteria with OR: [a, b, c] becomes Or(Or(a, b), c). A single criterion
        /// is returned unchanged and an empty list yields null.
        /// </summary>
        private ICriterion BuildOrCriterion(List<ICriterion> criterions)
        {
            ICriterion result = null;
            foreach (ICriterion criterion in criterions)
            {
                if (result == null)
                {
                    result = criterion;
                }
                else
                {
                    result = Expression.Or(result, criterion);
                }
            }

            return result;
        }

        /// <summary>
        /// Only rejects a null or empty list; unlike the all-words check, it does not consult the
        /// database.
        /// </summary>
        private bool ShouldContinueAtLeastOneWordSearch(List<string> keywords)
        {
            if (keywords == null || keywords.Count == 0)
                return false;

            return true;
        }
        
        
        


        public List<Product> GetProductsRelatedToAllKeywords(List<string> keywords)
        {
            List<Product> result =
                GetItemsRelatedToAllKeywords<Product, AutoCompletedProduct>
                (keywords, "Product.ProductID", "ProductID");

            return result;
        }

        public List<Category> GetCategoriesRelatedToAllKeywords(List<string> keywords)
        {
            List<Category> result =
                GetItemsRelatedToAllKeywords<Category, AutoCompletedCategory>
                (keywords, "Category.CategoryID", "CategoryID");

            return result;
        }

        public List<ContentPage> GetContentPagesRelatedToAllKeywords(List<string> keywords)
        {
            return
                GetItemsRelatedToAllKeywords<ContentPage, AutoCompletedContentPage>
                (keywords, "ContentPage.ContentPageID", "ContentPageID");
        }

        /// <summary>
        /// Same flag dispatch as the at-least-one version, but the database pre-check runs here
        /// first and again inside each per-kind call, so the keyword count query repeats for each
        /// selected kind.
        /// </summary>
        public List<ISearchableItem> GetItemsRelatedToAllKeywords(List<string> keywords, EntityType entitySearchType)
        {
            if (!ShouldContinueAllWordsSearch(keywords))
                return new List<ISearchableItem>();

            List<ISearchableItem> result = new List<ISearchableItem>();

            if ((entitySearchType & EntityType.Product) == EntityType.Product)
                result.AddRange(
                    GetProductsRelatedToAllKeywords(keywords).ConvertAll<ISearchableItem>(delegate(Product x) { return x; }));

            if ((entitySearchType & EntityType.Category) == EntityType.Category)
                result.AddRange(
                    GetCategoriesRelatedToAllKeywords(keywords).ConvertAll<ISearchableItem>(delegate(Category x) { return x; }));

            if ((entitySearchType & EntityType.ContentPage) == EntityType.ContentPage)
                result.AddRange(
                    GetContentPagesRelatedToAllKeywords(keywords).ConvertAll<ISearchableItem>(delegate(ContentPage x) { return x; }));

            return result;
        }

        /// <summary>
        /// ANDs the per-keyword EXISTS criteria, so an item must be linked to every non-empty
        /// keyword. The pre-check is repeated here so that the typed public methods are guarded
        /// when called directly. Duplicate keywords add identical criteria, which leave the result
        /// unchanged.
        /// </summary>
        private List<TRelatedEntity> GetItemsRelatedToAllKeywords<TRelatedEntity, TBindingEntity>(
            List<string> keywords, string bindingTableRelatedEntityIDColumn, string relatedTablePrimaryKeyColumn)
            where TRelatedEntity : class, IBusinessObject, new()
            where TBindingEntity : class, IBusinessObject, new()
        {
            if (!ShouldContinueAllWordsSearch(keywords))
                return new List<TRelatedEntity>();

            List<ICriterion> criterions =
                BuildRelatedItemsExistCriterionList<TRelatedEntity, TBindingEntity>(
                    keywords, bindingTableRelatedEntityIDColumn, relatedTablePrimaryKeyColumn);

            if (criterions.Count > 0) //to avoid errors when passing empty list
            {
                ICriterion cumulativeCriterion = BuildAndCriterion(criterions);
                return Factory<TRelatedEntity>.Current.GetItems(cumulativeCriterion);
            }
            else
            {
                return new List<TRelatedEntity>();
            }
        }

        /// <summary>
        /// Builds (Text = k1 OR Text = k2 ...) AND Enabled = true against the keyword entity. The
        /// first element is read without checking MoveNext, so the sequence must be non-empty;
        /// ShouldContinueAllWordsSearch calls this only after ensuring at least one distinct
        /// keyword.
        /// </summary>
        private ICriterion BuildKeywordCriterion(IEnumerable<string> keywords)
        {
            IEnumerator<string> enumerator = keywords.GetEnumerator();
            enumerator.Reset();
            enumerator.MoveNext();

            ICriterion result = Expression.Equal("Text", enumerator.Current);
            while (enumerator.MoveNext())
                result = Expression.Or(result, Expression.Equal("Text", enumerator.Current));

            return Expression.And(result, Expression.Equal("Enabled", true));
        }

        /// <summary>
        /// Left-folds with AND: [a, b, c] becomes And(And(a, b), c). An empty list yields null,
        /// hence the Count guard in the caller.
        /// </summary>
        private ICriterion BuildAndCriterion(List<ICriterion> criterions)
        {
            ICriterion result = null;
            foreach (ICriterion criterion in criterions)
            {
                if (result == null)
                {
                    result = criterion;
                }
                else
                {
                    result = Expression.And(result, criterion);
                }
            }

            return result;
        }

        /// <summary>
        /// Continues only when the distinct non-empty keywords match exactly as many enabled
        /// keyword rows as there are words. Example: ['red', 'shoe', 'red', ''] reduces to ['red',
        /// 'shoe']; a count of 2 continues, 1 stops the search and 3 throws.
        /// </summary>
        private bool ShouldContinueAllWordsSearch(List<string> keywords)
        {
            if (keywords == null || keywords.Count == 0)
                return false;

            // Order-preserving de-duplication with ordinal string equality; null and empty words
            // are dropped.
            List<string> distinctKeywords = new List<string>();
            foreach (string keyword in keywords)
                if (!string.IsNullOrEmpty(keyword) && !distinctKeywords.Contains(keyword))
                    distinctKeywords.Add(keyword);
            if (distinctKeywords.Count == 0)
                return false;

            int keywordMatchesCount = Factory<AutoCompletionKeyword>.Current.GetCount(BuildKeywordCriterion(distinctKeywords));

            // Repeated input words are counted once and empty ones not at all, so a shortfall
            // means some keyword is unknown or disabled.
            if (keywordMatchesCount < distinctKeywords.Count)
                return false;

            // More rows than distinct words means some text is held by several enabled keywords,
            // which this search treats as a data error rather than an empty result.
            if (keywordMatchesCount > distinctKeywords.Count)
                throw new DBException(severalKeywordsWithTheSameTextExceptionText);
            
            return true;
        }

        /// <summary>
        /// Chooses the mode: AllWords requires an item to be linked to every keyword, while
        /// LeastOneWord accepts a link to any of them.
        /// </summary>
        public List<ISearchableItem> GetItemsRelatedToKeywords(List<string> keywords, EntityType entitySearchType, SearchType searchType)
        {
            switch (searchType)
            {
                case SearchType.AllWords:
                    return GetItemsRelatedToAllKeywords(keywords, entitySearchType);
                case SearchType.LeastOneWord:
                    return GetItemsRelatedToAtLeastOneKeyword(keywords, entitySearchType);
                default:
                    throw new NotImplementedException(unsupportedSearchTypePassedExceptionText);
            }
        }
    }
}
