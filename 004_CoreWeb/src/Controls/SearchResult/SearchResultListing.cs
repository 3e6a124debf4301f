/*
 * Runs one search across every entity type for the hosting page's request, splits the hits into
 * product, category and content-page lists, and shows one page of the list for the selected entity
 * type through a repeater. OnInit reads the selected type and page number from the hosting page
 * and attaches the paginators, sort changer and page-size control to this control. OnLoad then
 * loads the documents, builds the tab menu from the per-type counts, sorts the selected list and
 * binds it. Before binding, the visible slice is used to prefill the database entity cache and, on
 * the product tab, the kit assemblies that item controls read back. Refresh and UpdateOrder send a
 * redirect to the first page instead of rebinding in place.
 */
namespace Core.Web.Controls.SearchResult
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Core.BLL.Searching;
    using Core.BLL.Searching.Searchers;
    using Core.BLL.Searching.SearchResults;
    using Core.DBO.Static;
    using Core.Web.Controls.Products;
    using Core.Web.Controls.SearchResult.SearchResultRepeaterItems;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Presentation;
    using Core.Web.Constants;
    using Core.DBO.Entity.Products;
    using Core.DBO.Service.Products;
    using Core.Web.Objects.Shopping.ProductKits;
    using norteNia.Controls;
    using norteNia.Controls.Collections;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Utilities;
    using norteNia.DAL.Queries.Orders;

    using SC = norteNia.Core.Config.Constants.Config<Core.Web.Constants.Constants>;
    using UI = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>;

    public class SearchResultListing : FrontControl, ILinkPageableControl, ISortableControl, IKitAssemblyItemProvider
    {
        /// <summary>
        /// Starts from the configured default search page size as resolved by the global settings.
        /// PageCount and GetCurrentDataSource both divide or multiply by it, so it must stay
        /// positive.
        /// </summary>
        private int pageSize = GlobalSettingsCollection.Instance.GetItemsPerPageValue(SC.Current.DefaultSearchResultPageSize);
        /// <summary>
        /// Replaced in OnInit by the hosting page's selected type; Product is only the fallback.
        /// </summary>
        private EntityType entitySearchType = EntityType.Product;
        private List<SearchResult> productDocuments = new List<SearchResult>();
        private List<SearchResult> categoryDocuments = new List<SearchResult>();
        private List<SearchResult> contentPageDocuments = new List<SearchResult>();
        /// <summary>
        /// Filled from the visible slice in BindSearchResultRepeater, then read per item in
        /// SearchResultRepeater_OnItemDataBound.
        /// </summary>
        private readonly IDbItemsCache dbEntitiesCache = new DbItemsCache();

        #region Constants

        protected SearchResultTabMenu SearchResultTabMenu;
        protected DefaultLinkPaginator TopPaginator;
        protected Common.SortChanger ProductsSortChanger;
        protected Repeater SearchResultRepeater;
        protected DefaultLinkPaginator BottomPaginator;
        protected Common.PageSizeChanger PageSizeControl;
        /// <summary>
        /// Stays null until FillKitAssemblies runs for a product search, and GetKitAssembly returns
        /// null while it is null.
        /// </summary>
        private Dictionary<int, KitAssembly> kitAssembliesByProductIDs;

        #endregion

        #region Properties

        /// <summary>
        /// True only when the selected list exists and has at least one entry.
        /// </summary>
        protected bool IsVisible
        {
            get
            {
                return AllCurrentDocuments != null && AllCurrentDocuments.Count > 0;
            }            
        }

        #region Documents Properties

        /// <summary>
        /// Recomputed on every access, but it returns the same list instance the Load methods
        /// stored, so sorting it reorders the stored list.
        /// </summary>
        protected List<SearchResult> AllCurrentDocuments
        {
            get
            {
                return GetAllCurrentDocuments();
            }
        }
        
        public List<SearchResult> ProductDocuments
        {
            get
            {
                return this.productDocuments;
            }

            set
            {
                this.productDocuments = value;
            }
        }

        public List<SearchResult> CategoryDocuments
        {
            get
            {
                return this.categoryDocuments;
            }

            set
            {
                this.categoryDocuments = value;
            }
        }

        public List<SearchResult> ContentPageDocuments
        {
            get
            {
                return this.contentPageDocuments;
            }

            set
            {
                this.contentPageDocuments = value;
            }
        }

        #endregion

        protected EntityType EntitySearchType
        {
            get
            {
                return this.entitySearchType;
            }

            set
            {
                this.entitySearchType = value;
            }
        }

        /// <summary>
        /// Read from the hosting page on every access; null when the page is not an
        /// ISearchResultPage.
        /// </summary>
        protected SearchRequest CurrentSearchRequest
        {
            get
            {
                return GetCurrentSearchRequest();
            }
        }

        /// <summary>
        /// These counts stay 0 when the searcher returns null for that type, and they feed the tab
        /// menu.
        /// </summary>
        protected int CategoriesCount { get; set; }

        protected int ProductsCount { get; set; }

        protected int ContentPagesCount { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// EntitySearchType must be set before InitializeSortChanger, because the price sort
        /// options are added only for the product type.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e); 
            
            this.EntitySearchType = GetCurrentEntitySearchType();
            // GetCurrentDataSource multiplies this value by PageSize, so it is treated as a
            // zero-based page index.
            this.CurrentPage = GetCurrentPageNumber();

            this.TopPaginator.PageableControl = this;
            this.BottomPaginator.PageableControl = this;

            this.ProductsSortChanger.SortableControl = this;

            InitializePageSizeControl();
            InitializeSortChanger();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Documents must be loaded before LoadTabs, since the tabs take their counts from the
            // lists filled here.
            LoadDocuments();

            LoadTabs();

            // The sorter's result isn't used, so the order takes effect only through the list
            // passed in. That is the same instance GetCurrentDataSource later slices, so paging
            // follows the chosen order.
            ISearchResultsSorter sorter = new SearchResultSorter();
            // Order can be null when no sorting key matches, and the cast then passes null to the
            // sorter.
            sorter.Sort(AllCurrentDocuments, (Order)this.Order);

            BindSearchResultRepeater();
        }

        #endregion
        
        #region Helpers

        private void LoadDocuments()
        {
            // Without a search request on the page there is nothing to search, so the visitor is
            // sent to the home page.
            if (CurrentSearchRequest == null)
            {
                Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.Home);
                return;
            }

            IEntitySearcher entitySearcher = EntitySearcherFactory.CreateEntitySearcher();
            // The search is run for EntityType.All whatever tab is selected, so one query fills
            // all three lists and every tab count.
            SearchRequest searchRequest = GetSearchRequest();

            entitySearcher.SearchDocuments(searchRequest, SearchResultsOrder.Relevance, false);

            LoadProductDocuments(entitySearcher);

            LoadCategoryDocuments(entitySearcher);

            LoadContentPageDocuments(entitySearcher);
        }

        /// <summary>
        /// When the searcher returns null, the list becomes null and ProductsCount keeps its
        /// previous value. AllCurrentDocuments can then be null, which IsVisible and
        /// BindSearchResultRepeater check for.
        /// </summary>
        private void LoadProductDocuments(IEntitySearcher entitySearcher)
        {
            this.ProductDocuments = entitySearcher.GetSearchResultsForOneType(EntityType.Product);

            if (this.productDocuments != null)
            {
                this.ProductsCount = this.productDocuments.Count;                
            }            
        }

        private void LoadCategoryDocuments(IEntitySearcher entitySearcher)
        {
            this.CategoryDocuments = entitySearcher.GetSearchResultsForOneType(EntityType.Category);

            if (this.categoryDocuments != null)
            {
                this.CategoriesCount = this.categoryDocuments.Count;
            }            
        }

        private void LoadContentPageDocuments(IEntitySearcher entitySearcher)
        {
            this.ContentPageDocuments = entitySearcher.GetSearchResultsForOneType(EntityType.ContentPage);

            if (this.contentPageDocuments != null)
            {
                this.ContentPagesCount = this.contentPageDocuments.Count;
            }            
        }

        /// <summary>
        /// The flags are tested in the order Category, ContentPage, Product, so a value carrying
        /// several flags resolves to the first match. A value with none of them gives a new empty
        /// list.
        /// </summary>
        protected List<SearchResult> GetAllCurrentDocuments()
        {
            if ((this.EntitySearchType & EntityType.Category) == EntityType.Category)
            {
                return CategoryDocuments;
            }

            if ((this.EntitySearchType & EntityType.ContentPage) == EntityType.ContentPage)
            {
                return ContentPageDocuments;
            }

            if ((this.EntitySearchType & EntityType.Product) == EntityType.Product)
            {
                return ProductDocuments;
            }

            return new List<SearchResult>();
        }
        
        /// <summary>
        /// Example: 23 documents, PageSize 10, CurrentPage 2 gives offset 20 and size 3, so items
        /// 20 to 22 are returned. CurrentPage 3 gives offset 30, which returns an empty list.
        /// </summary>
        protected List<SearchResult> GetCurrentDataSource()
        {
            if (AllCurrentDocuments == null || AllCurrentDocuments.Count == 0)
            {
                return new List<SearchResult>();
            }

            var offset = CurrentPage*PageSize;
            var size = PageSize;

            if (offset >= AllCurrentDocuments.Count)
            {
                return new List<SearchResult>();
            }

            // Shortens the last page so GetRange stays inside the list. A CurrentPage past the end
            // gives an empty list above.
            if (CurrentPage*PageSize + PageSize > AllCurrentDocuments.Count)
            {
                size = AllCurrentDocuments.Count - CurrentPage*PageSize;
            }

            return AllCurrentDocuments.GetRange(offset, size);
        }

        /// <summary>
        /// Only the four word fields are copied into a new request, so the forced All type does not
        /// touch the page's own request, which the tabs and page URLs reuse.
        /// </summary>
        private SearchRequest GetSearchRequest()
        {            
            var newSearchRequest = new SearchRequest
                                       {
                                           EntitySearchType = EntityType.All,
                                           AllWordsString = this.CurrentSearchRequest.AllWordsString,
                                           ExactPhraseString = this.CurrentSearchRequest.ExactPhraseString,
                                           LeastOneWordString = this.CurrentSearchRequest.LeastOneWordString,
                                           WithoutWordString = this.CurrentSearchRequest.WithoutWordString
                                       };

            return newSearchRequest;            
        }

        private void BindSearchResultRepeater()
        {
            // Count is the total of the whole selected list, not of the visible page. PageCount
            // and the singular or plural title are derived from it.
            this.Count = AllCurrentDocuments != null ? AllCurrentDocuments.Count : 0;

            var dataSource = GetCurrentDataSource();

            // Both prefetches use only the visible slice and must run before DataBind, since item
            // creation reads the cache and kit map.
            FillDbEntitiesCache(dataSource);
            FillKitAssemblies(dataSource);
                       
            this.SearchResultRepeater.DataSource = dataSource;

            string currentTemplateUrl = GetCurrentTemplateUrl();
            System.Web.UI.ITemplate productItemTemplate = LoadTemplate(currentTemplateUrl);
            this.SearchResultRepeater.ItemTemplate = productItemTemplate;
            // The handler is attached before DataBind so it runs for every item the repeater
            // creates. During data binding each item's DataItem is already set when ItemCreated
            // fires.
            this.SearchResultRepeater.ItemCreated += this.SearchResultRepeater_OnItemDataBound;

            this.SearchResultRepeater.DataBind();
            this.DataBind();
        }

        /// <summary>
        /// Uses the same Category then ContentPage precedence as GetAllCurrentDocuments. Every
        /// other value falls back to the product template.
        /// </summary>
        private string GetCurrentTemplateUrl()
        {
            if ((this.EntitySearchType & EntityType.Category) == EntityType.Category)
            {
                return SC.Current.CategoryTemplateVirtualPath;
            }

            if ((this.EntitySearchType & EntityType.ContentPage) == EntityType.ContentPage)
            {
                return SC.Current.ContentPageTemplateVirtualPath;
            }

            return SC.Current.ProductTemplateVirtualPath;
        }

        /// <summary>
        /// Each tab receives its own type, the current type and the counts from LoadDocuments, so
        /// it can mark itself as current or link to its own results. Assigning Items binds the tab
        /// repeater at once.
        /// </summary>
        private void LoadTabs()
        {
            this.SearchResultTabMenu.Items = new List<SearchResultTabMenuItem>                                                 
                                                 {
                                                    new SearchResultTabMenuItem
                                                        {
                                                            Title = UI.Current.ProductsEntityTitle,
                                                            EntitySearchType = EntityType.Product,
                                                            SearchRequest = CurrentSearchRequest,
                                                            CurrentEntitySearchType = this.EntitySearchType,
                                                            Count = this.ProductsCount,
                                                            SearchIsAdvanced = false
                                                        },

                                                        new SearchResultTabMenuItem 
                                                        { 
                                                            Title = UI.Current.CategoriesEntityTitle,
                                                            EntitySearchType = EntityType.Category,
                                                            SearchRequest = CurrentSearchRequest,
                                                            CurrentEntitySearchType = this.EntitySearchType,
                                                            Count = this.CategoriesCount,
                                                            SearchIsAdvanced = false
                                                        },

                                                        new SearchResultTabMenuItem
                                                        {
                                                            Title = UI.Current.StaticPagesEntityTitle,
                                                            EntitySearchType = EntityType.ContentPage,
                                                            SearchRequest = CurrentSearchRequest,
                                                            CurrentEntitySearchType = this.EntitySearchType,
                                                            Count = this.ContentPagesCount,
                                                            SearchIsAdvanced = false
                                                        }
                                                 };
        }
        
        /// <summary>
        /// Unlike GetAllCurrentDocuments, every matching flag overwrites the previous one here, so
        /// Product wins when several flags are set. Only Count equal to 1 picks the singular title,
        /// and 0 gets the plural. The result is empty when no flag matches.
        /// </summary>
        protected string GetCurrentEntityPageSizeChangerTitle()
        {
            string currentString = string.Empty;

            if ((this.EntitySearchType & EntityType.Category) == EntityType.Category)
            {
                currentString = Count == 1 ? UI.Current.CategorySingularTitle : UI.Current.CategoryPluralTitle;
            }

            if ((this.EntitySearchType & EntityType.ContentPage) == EntityType.ContentPage)
            {
                currentString = Count == 1 ? UI.Current.StaticPageSingularTitle : UI.Current.StaticPagePluralTitle;
            }

            if ((this.EntitySearchType & EntityType.Product) == EntityType.Product)
            {
                currentString = Count == 1 ? UI.Current.ProductSingularTitle : UI.Current.ProductPluralTitle;
            }

            return currentString.ToLower();
        }

        /// <summary>
        /// Falls back to page 0 when the hosting page is not an IPageablePage.
        /// </summary>
        protected int GetCurrentPageNumber()
        {
            var pageablePage = Page as IPageablePage;

            if (pageablePage != null)
            {
                return pageablePage.CurrentPage;
            }

            return 0;
        }

        protected SearchRequest GetCurrentSearchRequest()
        {
            var searchResultPage = Page as ISearchResultPage;

            if (searchResultPage != null)
            {
                return searchResultPage.CurrentSearchRequest;
            }

            return null;
        }

        /// <summary>
        /// Falls back to Product when the hosting page is not an ISearchResultPage.
        /// </summary>
        protected EntityType GetCurrentEntitySearchType()
        {
            var searchResultPage = Page as ISearchResultPage;

            if (searchResultPage != null)
            {
                return searchResultPage.CurrentEntitySearchType;
            }

            return EntityType.Product;
        }
        #endregion 

        #region Helpers

        #region ILinkPageableControl

        /// <summary>
        /// Rounds up. For example, Count 23 and PageSize 10 give 2 with remainder 3, so 3 pages.
        /// Count 0 gives 0 pages.
        /// </summary>
        public virtual int PageCount
        {
            get
            {                
                var count = Count / PageSize;
                
                if (Count % PageSize > 0)
                {
                    count++;
                }
                
                return count;
            }            
        }

        public virtual int PageSize
        {
            get
            {
                return this.pageSize;
            }
            set
            {
                this.pageSize = value;
            }
        }

        public virtual int CurrentPage { get; set; }

        public virtual int Count { get; set; }

        /// <summary>
        /// Redirects to index 0 with the current request, so a new page size starts again from the
        /// first page.
        /// </summary>
        public void Refresh()
        {
            Response.Redirect(GetPageUrl(0));                        
        }

        /// <summary>
        /// The index here is zero-based and the URL page number is one-based, so index 0 becomes
        /// page 1.
        /// </summary>
        public string GetPageUrl(int pageIndex)
        {
            return Core.Web.Objects.Utility.UrlBuilder.GetSearchResultPageUrl(CurrentSearchRequest, pageIndex + 1, false);
        }

        #endregion

        #region ISortableControl

        /// <summary>
        /// Returns the expression registered for the sort changer's selected key. It returns null
        /// when nothing is selected or the key was not registered, for example a price key on a
        /// non-product tab. The setter ignores its value.
        /// </summary>
        public virtual IOrderExpression Order
        {
            get
            {
                if (!string.IsNullOrEmpty(ProductsSortChanger.SelectedSorting) &&
                    ProductsSortChanger.SortingVariants.ContainsKey(ProductsSortChanger.SelectedSorting))
                {
                    return ProductsSortChanger.SortingVariants[ProductsSortChanger.SelectedSorting];
                }

                return null;
            }

            set
            {                
            }
        }

        /// <summary>
        /// Goes back to the first page, so a new order is shown from its top.
        /// </summary>
        public void UpdateOrder()
        {
            Response.Redirect(GetPageUrl(0));                                
        }

        #endregion

        /// <summary>
        /// The price options need the type to equal Product exactly, not just include the flag.
        /// Title and relevance options are added for every type. The keys are UI strings, so
        /// SelectedSorting must match one of them for Order to resolve.
        /// </summary>
        private void InitializeSortChanger()
        {
            if (this.EntitySearchType == EntityType.Product)
            {
                this.ProductsSortChanger.SortingVariants[UI.Current.ProductSortByPriceAsc] = norteNia.DAL.Queries.Orders.Order.Asc("Price");
                this.ProductsSortChanger.SortingVariants[UI.Current.ProductSortByPriceDesc] = norteNia.DAL.Queries.Orders.Order.Desc("Price");                    
            }

            this.ProductsSortChanger.SortingVariants[UI.Current.SearchSortByTitleAsc] = norteNia.DAL.Queries.Orders.Order.Asc("Title");
            this.ProductsSortChanger.SortingVariants[UI.Current.SearchSortByTitleDesc] = norteNia.DAL.Queries.Orders.Order.Desc("Title");

            this.ProductsSortChanger.SortingVariants[UI.Current.SearchSortByRelevanceAsc] = norteNia.DAL.Queries.Orders.Order.Asc("Relevance");
            this.ProductsSortChanger.SortingVariants[UI.Current.SearchSortByRelevanceDesc] = norteNia.DAL.Queries.Orders.Order.Desc("Relevance");

            this.ProductsSortChanger.DefaultSorting = UI.Current.DefaultSearchSorting;
        }

        /// <summary>
        /// The offered sizes are appended from the product listing sizes. The default comes from
        /// the category page-size setting, not from the search setting used to start pageSize.
        /// </summary>
        private void InitializePageSizeControl()
        {
            PageSizeControl.PageableControl = this;
            PageSizeControl.AvailableSizes.AddRange(SC.Current.ProductListingPageSizes);

            PageSizeControl.DefaultSize =
                GlobalSettingsCollection.Instance.GetItemsPerPageValue(SC.Current.DefaultCategoryPageSize);
        }

        /// <summary>
        /// Items are skipped when their first child is not an ISearchResultRepeaterItem or their
        /// data item is not a SearchResult. Otherwise the item control receives its document, and
        /// the database entity only when it asks for one.
        /// </summary>
        private void SearchResultRepeater_OnItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            var currentItemTemplate = e.Item.Controls[0] as ISearchResultRepeaterItem;

            if (currentItemTemplate == null)
            {
                return;
            }

            var searchResult = e.Item.DataItem as SearchResult;

            if (searchResult == null)
            {
                return;
            }

            currentItemTemplate.Document = searchResult;

            if (currentItemTemplate.DatabaseItemRequired)
            {
                // This lookup depends on FillDbEntitiesCache having registered this item's type
                // and ID before DataBind.
                currentItemTemplate.DatabaseItem = this.dbEntitiesCache.GetDatabaseItem(searchResult.EntityType, searchResult.Item.ID);
            }
        }

        #region Kit

        /// <summary>
        /// Returns null on non-product tabs, where no kit map is loaded, and for products that are
        /// not on the current page.
        /// </summary>
        public KitAssembly GetKitAssembly(int productID)
        {
            if (this.kitAssembliesByProductIDs == null ||
                !this.kitAssembliesByProductIDs.ContainsKey(productID))
            {
                return null;
            }

            return this.kitAssembliesByProductIDs[productID];
        }

        /// <summary>
        /// Registers every result of the visible slice first and calls FillCache once afterwards,
        /// so the per-item lookups during binding read already loaded entries.
        /// </summary>
        private void FillDbEntitiesCache(IEnumerable<SearchResult> searchResults)
        {
            foreach (var searchResult in searchResults)
            {
                this.dbEntitiesCache.RegisterItem(searchResult.EntityType, searchResult.Item.ID);
            }

            this.dbEntitiesCache.FillCache();
        }

        /// <summary>
        /// Runs only for the product tab. Each call replaces the whole kit map with entries for the
        /// products in this slice.
        /// </summary>
        private void FillKitAssemblies(IEnumerable<SearchResult> searchResults)
        {
            if (this.EntitySearchType != EntityType.Product
                || searchResults == null)
            {
                return;
            }

            var productIDs = GetProductIDs(searchResults);

            this.kitAssembliesByProductIDs = KitAssemblyBuilder.GetKitAssembliesByProductIDs(productIDs);
        }

        private static List<int> GetProductIDs(IEnumerable<SearchResult> searchResults)
        {
            return searchResults.Where(IsProductEntity).Select(searchResult => searchResult.Item.ID).ToList();
        }

        /// <summary>
        /// Null results, non-product results and results without an Item are left out, so
        /// GetProductIDs never reads an ID from a missing Item.
        /// </summary>
        private static bool IsProductEntity(SearchResult searchResult)
        {
            return searchResult != null
                   && searchResult.EntityType == EntityType.Product
                   && searchResult.Item != null;
        }

        #endregion

        #endregion
    }
}
