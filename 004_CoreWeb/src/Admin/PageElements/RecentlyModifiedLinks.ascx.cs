/*
 * Builds the dashboard's list of recent log records, with drop-downs to filter by entity type,
 * choose the sort and choose the page size. All three choices are stored in the session. Each
 * property setter clears the cached records so the next read of ActiveRecords queries again.
 * OnInit fills the drop-downs and selects the stored values; the change handlers write to the
 * properties during postback event processing. OnPreRender then hides the control when no log
 * records exist, or loads one RecentlyModifiedItem per record with alternate-row and last-row
 * classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.DAL.Queries.Orders;
using Core.DBO.Entity.Logging;
using Core.DBO.Service.Logging;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Objects.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;

namespace Core.Web.Admin.PageElements
{
	public partial class RecentlyModifiedLinks : BaseControl
	{
		#region Properties
		#region Private

        private const string itemControlPath = "~/Admin/PageElements/RecentlyModifiedItem.ascx";

        /// <summary>
        /// Newest first; used until the session holds a chosen order.
        /// </summary>
        private IOrderExpression orderExpression = Order.Desc("ModificationTime");
        /// <summary>
        /// Configured default, replaced by the session value whenever one is stored.
        /// </summary>
        private int pageSize = Config<DashBoardConfig>.Current.DefaultPageSize;

        /// <summary>
        /// Value of the "all" entry in the entity type filter; it also serves as the filter when
        /// the session has none, and it means no filtering by type.
        /// </summary>
        private const int allModulesSelectedValue = 0;

        /// <summary>
        /// Filled afresh by InitializeSortField on every request, so SortChanged can map a posted
        /// sort ID back to its expression.
        /// </summary>
        private readonly Dictionary<DashboardSort, IOrderExpression> sortVariants =
            new Dictionary<DashboardSort, IOrderExpression>();

        /// <summary>
        /// Cached query result; null means the next ActiveRecords read queries again.
        /// </summary>
        private List<LogRecord> activeRecords;

        private static DashBoardConfig Config
        {
            get
            {
                return Config<DashBoardConfig>.Current;
            }
        }

        /// <summary>
        /// Selected entity type filter kept in the session, 0 when none is stored; setting it drops
        /// the cached records.
        /// </summary>
        private int EntityType
        {
            get
            {
                var entityType = 0;

                if (Session[Config<SessionKeys>.Current.RecentlyModifiedSelectedEntityTypeKey] != null)
                {
                    entityType = (int) Session[Config<SessionKeys>.Current.RecentlyModifiedSelectedEntityTypeKey];
                }

                return entityType;
            }
            set
            {
                Session[Config<SessionKeys>.Current.RecentlyModifiedSelectedEntityTypeKey] = value;
                activeRecords = null;
            }
        }

        #endregion

		#region Public

        /// <summary>
        /// The session value wins over the field when present; the setter stores the expression
        /// object itself in the session and drops the cache.
        /// </summary>
        public IOrderExpression OrderExpression
        {
            get
            {
                var orderExp = Session[Config<SessionKeys>.Current.RecentlyModifiedSortColumnKey] as IOrderExpression;
                if(orderExp != null)
                {
                    orderExpression = orderExp;
                }
                return orderExpression;
            }
            set
            {
                orderExpression = value;
                Session[Config<SessionKeys>.Current.RecentlyModifiedSortColumnKey] = value;
                activeRecords = null;
            }
        }

        /// <summary>
        /// Session-backed page size that falls back to the configured default; setting it drops the
        /// cached records.
        /// </summary>
        public int PageSize
        {
            get
            {
                if (Session[Config<SessionKeys>.Current.RecentlyModifiedPageSizeKey] != null)
                {
                    pageSize = (int) Session[Config<SessionKeys>.Current.RecentlyModifiedPageSizeKey];
                }
                return pageSize;
            }
            set
            {
                pageSize = value;
                Session[Config<SessionKeys>.Current.RecentlyModifiedPageSizeKey] = value;
                activeRecords = null;
            }
        }

        /// <summary>
        /// Queries at most once until a setter clears the cache: records for the selected type when
        /// filtered, otherwise the latest changes of all types, limited to PageSize either way.
        /// </summary>
        private List<LogRecord> ActiveRecords
        {
            get
            {
                if (activeRecords == null)
                {
                    if (EntityType != allModulesSelectedValue)
                    {
                        activeRecords = LogRecordService.Instance.GetLogRecordsByEntityType((LoggableEntityTypes)EntityType, OrderExpression, PageSize);
                    }
                    else
                    {
                        activeRecords = LogRecordService.Instance.GetLastModifiedEntities(OrderExpression, PageSize);
                    }
                }
                return activeRecords;
            }
        }

        protected int ActiveItemsCount
        {
            get
            {
                return ActiveRecords.Count;
            }
        }

		#endregion

		#endregion
		#region Events Handling
		#region Base controls events

        /// <summary>
        /// Runs on every request, postbacks included, so sortVariants is filled before SortChanged
        /// looks into it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            InitializeEntityTypeFilter();
            InitializeSortField();
            InitializePageSizeField();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Visibility depends on the total count of log records, not on the filtered list, so a
            // filter with no matches still leaves the control and its selectors visible.
            Visible = LogRecordService.Instance.GetCount() > 0;
            //if invisible no need to render content
            if (!Visible) return;

            var i = 0;

            // i feeds GetItemCssClass; ActiveItemsCount reads the same cached list and so triggers
            // no further query.
            foreach (var record in ActiveRecords)
            {
                var item = LoadControl(itemControlPath) as RecentlyModifiedItem;
                // If the loaded control is not a RecentlyModifiedItem, no further items are added,
                // and those already added stay.
                if(item == null) return;

                item.Record = record;
                item.CssClass = GetItemCssClass(i, ActiveItemsCount);

                Items.Controls.Add(item);
                i++;
            }

        }

		#endregion

		#region Children controls events

        /// <summary>
        /// A value that does not parse falls back to showing all entity types.
        /// </summary>
        protected void EntityTypeChangedHandler(object sender, EventArgs e)
        {
            int entityType;
            if(int.TryParse(EntityTypeFilter.SelectedValue, out entityType))
            {
                EntityType = entityType;
            }
            else
            {
                EntityType = allModulesSelectedValue;
            }
        }

        /// <summary>
        /// Values that do not parse, are not defined in DashboardSort, or were never registered
        /// leave the order unchanged; a valid choice goes through the setter, which saves it to the
        /// session.
        /// </summary>
        protected void SortChanged(object sender, EventArgs e)
        {
            int sortValue;
            if(int.TryParse(SortField.SelectedValue, out sortValue))
            {
                if(Enum.IsDefined(typeof (DashboardSort),sortValue))
                {
                    var sortID = (DashboardSort) sortValue;
                    if(sortVariants.ContainsKey(sortID))
                    {
                        OrderExpression = sortVariants[sortID];
                    }
                }
            }
        }

        /// <summary>
        /// A value that does not parse keeps the current page size.
        /// </summary>
        protected void PageSizeChanged(object sender, EventArgs e)
        {
            int pageSizeValue;
            if (int.TryParse(PageSizeField.SelectedValue, out pageSizeValue))
            {
                PageSize = pageSizeValue;
            }
        }

		#endregion
		#endregion

		#region Methods
		#region Protected

        /// <summary>
        /// Puts the "all" entry (value 0) first, then one entry per known loggable entity type with
        /// its name pluralized, skipping types without an ID, and selects the filter stored in the
        /// session.
        /// </summary>
        private void InitializeEntityTypeFilter()
        {
    		EntityTypeFilter.Items.Add(new ListItem(
    		                           	Config<ControlConstants>.Current.AllItemText,
                                        allModulesSelectedValue.ToString()));

    		var targetEntityTypes = new List<LoggableEntityType>(LoggableEntityTypeCollection.Instance.StaticCollection.Values);
    	    foreach (var entityType in targetEntityTypes)
    		{
    		    if (entityType.LoggableEntityTypeID != null)
    		    {
                    var entityName = entityType.Name.Plural();
                    EntityTypeFilter.Items.Add(new ListItem(entityName, entityType.LoggableEntityTypeID.Value.ToString()));
    		    }
    		}

            EntityTypeFilter.SelectedValue = EntityType.ToString();
        }

        /// <summary>
        /// Registers six sort choices (date, entity type and author, each ascending and
        /// descending), then selects the one whose expression Equals the current OrderExpression;
        /// with no match the list keeps its default selection.
        /// </summary>
        private void InitializeSortField()
        {
            sortVariants.Clear();

            AddSortVariant(DashboardSort.ModificationDateAsc, Config.ModificationDateAsc, Order.Asc("ModificationTime"));
            AddSortVariant(DashboardSort.ModificationDateDesc, Config.ModificationDateDesc, Order.Desc("ModificationTime"));

            AddSortVariant(DashboardSort.EntityTypeAsc, Config.EntityTypeAsc, Order.Asc("EntityType.Name"));
            AddSortVariant(DashboardSort.EntityTypeDesc, Config.EntityTypeDesc, Order.Desc("EntityType.Name"));

            AddSortVariant(DashboardSort.AuthorAsc, Config.AuthorAsc, Order.Asc("Account.Login"));
            AddSortVariant(DashboardSort.AuthorDesc, Config.AuthorDesc, Order.Desc("Account.Login"));

            foreach (var variant in sortVariants)
            {
                if(OrderExpression.Equals(variant.Value))
                {
                    SortField.SelectedValue = ((int) variant.Key).ToString();
                }
            }
        }

        /// <summary>
        /// Lists the configured sizes and selects the current page size only if it is one of them.
        /// </summary>
        private void InitializePageSizeField()
        {
            foreach (var size in Config.PageSizes)
            {
                PageSizeField.Items.Add(new ListItem(size.ToString(), size.ToString()));
            }
            if(Config.PageSizes.Contains(PageSize))
            {
                PageSizeField.SelectedValue = PageSize.ToString();
            }
        }

        /// <summary>
        /// The list item's value is the enum's integer, which SortChanged parses back; a repeated
        /// sort key overwrites its expression.
        /// </summary>
        private void AddSortVariant(DashboardSort sort, string title, IOrderExpression order)
        {
            SortField.Items.Add(new ListItem(title,((int)sort).ToString()));
            sortVariants[sort] = order;
        }

        /// <summary>
        /// Odd indexes get the alternate class, and the last index gets the last-row class appended
        /// directly. With 4 items: index 0 gets "", index 1 gets the alt class, index 2 gets "",
        /// and index 3 gets the alt class followed by the last-row class.
        /// </summary>
        protected static string GetItemCssClass(int itemIndex, int itemsCount)
        {
            var css = string.Empty;
            if(itemIndex%2 == 1)
            {
                css = Config.RecentlyModifiedAltCssClass;
            }
            if(itemIndex == itemsCount - 1)
            {
                css += Config.RecentlyModifiedLastRowCssClass;
            }

            return css;
        }

        #endregion

		#endregion
	}
}
