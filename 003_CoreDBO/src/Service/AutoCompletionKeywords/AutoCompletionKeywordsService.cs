/*
 * Supplies autocompletion suggestions from the keyword table through the
 * Factory<AutoCompletionKeyword> base, exposed via IAutoCompleteService. The criterion-taking
 * GetItems splits the query into words, searches each word separately under a fixed filter and
 * merges the matches without duplicates. That filter keeps enabled keywords linked through a
 * binding table to a qualifying product, an enabled category or any content page. Which products
 * qualify depends on two site options. On first access the singleton also installs itself as the
 * factory's Current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.AutoCompletionKeywords;
using norteNia.Core.Ajax;
using norteNia.DAL.Queries;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Content;
using Core.DBO.Static;

namespace Core.DBO.Service.AutoCompletionKeywords
{
    public class AutoCompletionKeywordsService : Factory<AutoCompletionKeyword>, IAutoCompleteService
    {
        private static readonly object syncRoot = new Object();
        private static AutoCompletionKeywordsService instance;

        /// <summary>
        /// The first read creates the instance and assigns it to the inherited static Current, so
        /// later Factory&lt;AutoCompletionKeyword&gt;.Current lookups return this service. The lock
        /// covers both steps, so they happen once.
        /// </summary>
        public static AutoCompletionKeywordsService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AutoCompletionKeywordsService();
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Only the keyword text is offered to the base class as a search column.
        /// </summary>
        public override string[] SearchColumns
        {
            get
            {
                return new string[] { "Text" };
            }
        }
        #region IAutoCompleteService Members



        /// <summary>
        /// Goes straight to the base search with no criterion, so neither the word splitting nor
        /// the enabled and linked-item filter of the other overload applies.
        /// </summary>
        IList IAutoCompleteService.GetItems(string query)
        {
            return base.GetItems(query, (ICriterion)null);
        }

        /// <summary>
        /// An argument that is not an ICriterion, including null, is ignored and only the
        /// predefined filter is used; otherwise both must hold.
        /// </summary>
        IList IAutoCompleteService.GetItems(string query, object criterion)
        {
            ICriterion criter = criterion as ICriterion;
            ICriterion outerCriterion = GetPreDefinedCriterion();

            ICriterion cumulativeCriterion;
            if (criter != null)
                cumulativeCriterion = Expression.And(criter, outerCriterion);
            else
                cumulativeCriterion = outerCriterion;

            // Each word from the helper is searched on its own and the results are concatenated,
            // so a keyword matching two words appears twice before de-duplication.
            List<string> querywords = SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(query);
            List<AutoCompletionKeyword> autocompletions = new List<AutoCompletionKeyword>();            

            foreach (string querySubWord in querywords)
            {
                List<AutoCompletionKeyword> results = base.GetItems(querySubWord, cumulativeCriterion);
                autocompletions.AddRange(results);
            }

            // Duplicates are removed using ItemsComparer, which compares keywords by ID.
            autocompletions = SearchRequestAssistant.Instance.RemoveDuplicates<AutoCompletionKeyword>(autocompletions, new ItemsComparer());

            return autocompletions;
        }

        /// <summary>
        /// Compares keywords by ID by returning the difference of the IDs; for example, 7 and 4
        /// give 3. If either ID is null the result is 0, so that keyword compares equal to any
        /// other.
        /// </summary>
        class ItemsComparer : Comparer<AutoCompletionKeyword>
        {
            public override int Compare(AutoCompletionKeyword x, AutoCompletionKeyword y)
            {
                int result = 0;

                if (x.AutoCompletionKeywordID != null)
                    if (y.AutoCompletionKeywordID != null)
                        result = x.AutoCompletionKeywordID.Value - y.AutoCompletionKeywordID.Value;

                return result;
            }
        }

        /// <summary>
        /// Enabled = true AND (a qualifying product link OR a qualifying category link OR any
        /// content page link). Virtual so that a subclass can supply a different filter.
        /// </summary>
        protected virtual ICriterion GetPreDefinedCriterion()
        {
            ICriterion byEnabledCriterion = Expression.Equal("Enabled", true);
            ICriterion relatedProductsExistCriterion = RelatedProductsExistCriterion();
            ICriterion relatedCategoriesExistCriterion = RelatedCategoriesExistCriterion();
            ICriterion relatedContentPagesExistCriterion = RelatedContentPagesExistCriterion();
            ICriterion itemsExistCriterion =
                Expression.Or(relatedProductsExistCriterion,
                    Expression.Or(relatedCategoriesExistCriterion, relatedContentPagesExistCriterion));
            ICriterion result = Expression.And(byEnabledCriterion, itemsExistCriterion);

            return result;
        }


        /// <summary>
        /// The keyword's ID is among those of the binding table's rows. entitiesCriterion narrows
        /// the linked items, and null means any link is enough. The binding table's query joins the
        /// keywords table under its own name, so it cannot be correlated with the outer keyword.
        /// </summary>
        private ICriterion RelatedItemsExistCriterion<BindingEntityType>(
            string bindingTableKeywordIDColumn, ICriterion entitiesCriterion)
            where BindingEntityType : class, IBusinessObject, new()
        {
            SelectQuery query = new SelectQuery(true);
            query.Mapping = EntityInfo<BindingEntityType>.Current;
            // Selecting only the binding row's keyword ID makes the subquery a one-column list for
            // the IN test; a null entitiesCriterion leaves it unfiltered.
            query.AddColumn(bindingTableKeywordIDColumn);
            query.Where = entitiesCriterion;

            ICriterion result =
                Expression.In("AutoCompletionKeywordID", query);

            return result;
        }

        /// <summary>
        /// EXISTS an enabled Category whose CategoryID equals the binding row's
        /// Category.CategoryID, so links to disabled categories do not count.
        /// </summary>
        private ICriterion GetCategoriesCriterion()
        {
            ICriterion categoryCriterion =
                Expression.Exists(
                    new SelectQuery(true)
                    {
                        Mapping = EntityInfo<Category>.Current,
                        Where =
                            Expression.And(
                                Expression.Equal("Enabled", true),
                                Expression.Equal("CategoryID",
                                    Expression.Property("Category.CategoryID", EntityInfo<AutoCompletedCategory>.Current))
                            )
                    });

            return categoryCriterion;
        }

        /// <summary>
        /// Cases by site option: with both options enabled the result is null, so any product link
        /// counts. With only delivered products disabled, a Digital product is required; with only
        /// downloadable products disabled, an Inventory product is required. With both disabled,
        /// both subqueries must hold for the same linked product.
        /// </summary>
        private ICriterion GetProductsCriterion()
        {
            ICriterion result = null;

            if (!SiteOptionsCollection.Instance.CheckOption(Static.SiteOptions.DeliveredProductsEnabled))
                result = GetDownloadableProductsCriterion(); // only downloadable products criterion

            if (!SiteOptionsCollection.Instance.CheckOption(Static.SiteOptions.DownloadableProductsEnabled))
            {
                if (result != null)
                    result = Expression.And(result, GetDeliveredProductsCriterion());
                else
                    result = GetDeliveredProductsCriterion(); // only delivered products criterion
            }

            return result;
        }

        /// <summary>
        /// EXISTS a product of type Inventory whose ProductID equals the binding row's
        /// Product.ProductID.
        /// </summary>
        private ICriterion GetDeliveredProductsCriterion()
        {
            ICriterion productCriterion =
                Expression.Exists(
                    new SelectQuery(true)
                    {
                        Mapping = EntityInfo<Product>.Current,
                        Where =
                            Expression.And(
                                Expression.Equal("ProductType.ProductTypeID", (int)ProductTypes.Inventory),
                                Expression.Equal("ProductID",
                                    Expression.Property("Product.ProductID",
                                        EntityInfo<AutoCompletedProduct>.Current))
                            )
                    });

            return productCriterion;
        }

        /// <summary>
        /// Same correlation as the delivered check, but for type Digital.
        /// </summary>
        private ICriterion GetDownloadableProductsCriterion()
        {
            ICriterion productCriterion =
                Expression.Exists(
                    new SelectQuery(true)
                    {
                        Mapping = EntityInfo<Product>.Current,
                        Where =
                            Expression.And(
                                Expression.Equal("ProductType.ProductTypeID", (int)ProductTypes.Digital),
                                Expression.Equal("ProductID",
                                    Expression.Property("Product.ProductID",
                                        EntityInfo<AutoCompletedProduct>.Current))
                            )
                    });

            return productCriterion;
        }

        private ICriterion RelatedProductsExistCriterion()
        {
            return RelatedItemsExistCriterion<AutoCompletedProduct>("AutoCompletionKeyword.AutoCompletionKeywordID",
                                                                    GetProductsCriterion());
        }

        private ICriterion RelatedCategoriesExistCriterion()
        {
            return
                RelatedItemsExistCriterion<AutoCompletedCategory>("AutoCompletionKeyword.AutoCompletionKeywordID",
                                                                  GetCategoriesCriterion());
        }

        /// <summary>
        /// Passes null, so any binding row makes a keyword count, whatever the linked page's state.
        /// </summary>
        private ICriterion RelatedContentPagesExistCriterion()
        {
            return RelatedItemsExistCriterion<AutoCompletedContentPage>("AutoCompletionKeyword.AutoCompletionKeywordID",
                                                                        null);
            //we cannot put any criterions on contentpages
        }
        #endregion
    }
}
