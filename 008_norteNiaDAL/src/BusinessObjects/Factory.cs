/*
 * Per-entity data access service: one lazily created instance per T, reached through Current,
 * turns keys, criteria and queries into SelectQuery objects and runs them through Database.Current
 * with the EntityInfo<T>.Current mapping. Reads funnel into GetItems(SelectQuery). That method
 * applies PrepareQuery's debug-object filter, then lets the database filter and page, or, when
 * EncryptionUtility reports encryption, filters, sorts and pages fetched rows in memory. Saves and
 * deletes queue event, SQL and cascade commands in a CommonCommandManager and run the queue once.
 * Several read and count methods modify the SelectQuery passed to them.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Orders;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Commands;
using norteNia.DAL.Commands;
using norteNia.DAL.Common;
using System.Data.Common;
using System.Data;
using System.Runtime.CompilerServices;
using norteNia.Core;
using norteNia.Core.Ajax;
using norteNia.Core.Logging;
using norteNia.DAL.MetaData;
using norteNia.DAL.Constants;
using norteNia.DAL.Enums;
using norteNia.Core.Config.Constants;
using norteNia.Core.EventArguments;
using System.Linq;
using IDataReader = System.Data.IDataReader;

namespace norteNia.DAL.BusinessObjects
{
    public class Factory<T> : BaseDao, IFactory, IAutoCompleteService
        where T: class, IBusinessObject, new()
    {
        /// <summary>
        /// Mapped property name compared with IsDebugMode by PrepareQuery and GetCount. Only
        /// mappings that report IsDebugable get this filter.
        /// </summary>
        public const string DebugModePropertyName = "IsDebugObject";
        private static readonly object syncRoot = new object();

        public static Factory<T> CreateInstance()
        {
            return new Factory<T>();
        }        

        #region Current

        private static Factory<T> current = null;
        /// <summary>
        /// Created on first access under syncRoot, so concurrent first reads share one instance.
        /// The protected setter lets a subclass install its own instance, which later reads then
        /// return.
        /// </summary>
        public static Factory<T> Current
        {
            get
            {
                lock (syncRoot)
                {
                    if (current == null)
                    {
                        current = CreateInstance();
                    }
                    return current;
                }
            }
            protected set
            {
                lock (syncRoot)
                {
                    current = value;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each event keeps its own private delegate field. The Synchronized accessors lock the
        /// factory instance while handlers are added or removed.
        /// </summary>
        private EventHandler<CommandEventArgs<T>> entitySaving;
        public event EventHandler<CommandEventArgs<T>> EntitySaving
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                entitySaving += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                entitySaving -= value;
            }
        }

        private EventHandler<EventArgs<T>> entitySaved;
        public event EventHandler<EventArgs<T>> EntitySaved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                entitySaved += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                entitySaved -= value;
            }
        }

        private EventHandler<EventArgs<T>> entitySavedAndReadyForUpdateNotification;
        public event EventHandler<EventArgs<T>> EntitySavedAndReadyForUpdateNotification
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                entitySavedAndReadyForUpdateNotification += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                entitySavedAndReadyForUpdateNotification -= value;
            }
        }

        private EventHandler<CommandEventArgs<T>> entityDeleting;
        public event EventHandler<CommandEventArgs<T>> EntityDeleting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                entityDeleting += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                entityDeleting -= value;
            }
        }

        private EventHandler<EventArgs<T>> entityDeleted;
        public event EventHandler<EventArgs<T>> EntityDeleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                entityDeleted += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                entityDeleted -= value;
            }
        }


        #endregion

        #region IsDebugMode

        /// <summary>
        /// False when ApplicationConfig is null. The value both stamps saved objects and filters
        /// reads, so debug and normal data are kept apart.
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
                bool isDebugMode = false;
                if (ApplicationConfig != null)
                {
                    isDebugMode = ApplicationConfig.IsDebugMode;
                }
                return isDebugMode;
            }
        }

        #endregion

        #region PropertyMapping

        public IPropertyMapping PropertyMapping
        {
            get 
            { 
                return EntityInfo<T>.Current; 
            }
        }

        #endregion

        #region .ctor

        protected Factory()
        {
        }

        #endregion

        #region Save()

        /// <summary>
        /// The EntitySaved command is appended after everything BuildSaveCommands queued, so it
        /// fires after the row and cascaded children are written. The delegate is captured when
        /// queued, so handlers added later are not called for this save. Children saved through a
        /// cascade get only saving and ready-for-update events, because only Save adds EntitySaved.
        /// </summary>
        public virtual CommandResultInfo Save(T item)
        {
            CommonCommandManager commandManager = new CommonCommandManager();

            BuildSaveCommands(item, commandManager);

            commandManager.AddCommandToQueue(new AfterActionEventCommand<T>(entitySaved, new EventArgs<T>(item)));

            CommandResultInfo commandResult = commandManager.ExecuteAllCommandsInQueue(true);

            // Errors are logged here and still returned to the caller, so callers must check the
            // result.
            if (commandResult.Result.Equals(CommandResults.Error))
            {
                Logger.Log(log4net.Core.Level.Error, commandResult.Description);
            }

            return commandResult;
        }

        /// <summary>
        /// Builds commands in a fixed order: the saving event, the cascaded children's own save
        /// commands, this item's insert or update, then the ready-for-update event. Children are
        /// therefore written before their parent.
        /// </summary>
        public virtual void BuildSaveCommands(T item, CommonCommandManager commandManager)
        {
            // Stamps the item with the current mode before any command runs, so the stored debug
            // flag matches the filter PrepareQuery later applies.
            item.IsDebugObject = IsDebugMode;

            commandManager.AddCommandToQueue(
                new BeforeActionEventCommand<T>(entitySaving, new CommandEventArgs<T>(item)));

            foreach (IMetaInfo info in this.PropertyMapping)
            {
                ComplexDBFieldInfo complexInfo = info as ComplexDBFieldInfo;
                // Only top-level mapped objects are cascaded, and only when SaveAction is Cascade.
                // Properties whose name contains a dot are skipped.
                if (complexInfo != null && !complexInfo.PropertyName.Contains(".") && complexInfo.SaveAction.Equals(CascadeTypes.Cascade))
                {
                    IBusinessObject value = this.PropertyMapping.GetPropertyValue(item, complexInfo.PropertyName) as IBusinessObject;
                    if (value != null)
                    {
                        value.BuildSaveCommands(commandManager);
                    }
                }
            }

            // IsDetached picks the statement. A new or keyless item is inserted and anything else
            // is updated.
            if (item.IsDetached)
            {
                commandManager.AddCommandToQueue(new SqlInsertItemCommand<T>(item));
            }
            else
            {
                commandManager.AddCommandToQueue(new SqlUpdateItemCommand<T>(item));
            }

            commandManager.AddCommandToQueue(new AfterActionEventCommand<T>(entitySavedAndReadyForUpdateNotification, new EventArgs<T>(item)));
        }

        #endregion

        #region PrepareQuery()

        /// <summary>
        /// Prepares the query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        protected virtual SelectQuery PrepareQuery(SelectQuery query)
        {
            // A null query becomes an empty one. A non-null query gets the debug clause added to
            // the caller's own object.
            if (query == null)
            {
                query = new SelectQuery();
            }

            if (this.PropertyMapping.IsDebugable)
            {
                query.AddWhereClause(Expression.Equal(DebugModePropertyName, IsDebugMode));
            }

            return query;
        }

        #endregion

        #region GetByID()

        /// <summary>
        /// A null id returns null without querying. Otherwise it matches on the mapped primary key
        /// property and returns the first row or null.
        /// </summary>
        public virtual T GetByID(int? id)
        {
            T result = null;
            if (id != null)
            {
                SelectQuery query = new SelectQuery();
                query.AddWhereClause(Expression.Equal(PropertyMapping.PrimaryKey.PropertyName, id.Value));
                result = GetUniqueResult(query);
            }
            return result;
        }

        /// <summary>
        /// Text that int.TryParse rejects, such as "abc" or an empty string, returns null with no
        /// query. "42" looks up key 42.
        /// </summary>
        public virtual T GetByID(string stringID)
        {
            T result = null;
            int id;
            if (int.TryParse(stringID, out id))
            {
                SelectQuery query = new SelectQuery();
                query.AddWhereClause(Expression.Equal(PropertyMapping.PrimaryKey.PropertyName, id));
                result = GetUniqueResult(query);
            }
            return result;
        }

        #endregion

        #region GetAll()

        /// <summary>
        /// Gets the all items.
        /// </summary>
        /// <returns></returns>
        public virtual List<T> GetAll()
        {
            return GetItems(new SelectQuery());
        }

        /// <summary>
        /// Gets the all items.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        public virtual List<T> GetAll(IOrderExpression expression)
        {
            SelectQuery query = new SelectQuery();
            query.Order = expression;
            return GetItems(query);
        }

        #endregion

        #region Search()

        /// <summary>
        /// Builds one LIKE per search column on the escaped text, inserted into the configured
        /// template, and joins them with OR. With columns Name and Code and a criterion C, the
        /// filter is (Name LIKE p OR Code LIKE p) AND C. With no search columns the text is ignored
        /// and only the criterion filters.
        /// </summary>
        protected List<T> GetItems(string query, ICriterion criterion)
        {
            ICriterion fullCriterion = null;
            foreach (string searchColumn in SearchColumns)
            {
                if (fullCriterion == null)
                {
                    fullCriterion = Expression.Like(searchColumn,
                        string.Format(
                            Config<SqlConstants>.Current.LikeTemplate,
                            Database.Current.FormatProvider.LikeEscape(query)
                            )
                    );
                }
                else
                {
                    fullCriterion = Expression.Or(fullCriterion, Expression.Like(searchColumn,
                        string.Format(
                            Config<SqlConstants>.Current.LikeTemplate,
                            Database.Current.FormatProvider.LikeEscape(query)
                            )));
                }
            }

            if (criterion != null)
            {
                if (fullCriterion != null)
                {
                    fullCriterion = Expression.And(fullCriterion, criterion);
                }
                else
                {
                    fullCriterion = criterion;
                }
            }

            return GetItems(fullCriterion);
        }

        /// <summary>
        /// Empty by default, so text search matches nothing by column until a subclass lists
        /// columns.
        /// </summary>
        public virtual string[] SearchColumns
        {
            get
            {
                return new string[0];
            }
        }

        #endregion

        #region GetItems()

        /// <summary>
        /// Used only on the encrypted path, where the WHERE clause is evaluated in memory, so its
        /// columns must be loaded. A null column list already selects everything. Otherwise the
        /// list is copied before appending, leaving the caller's list untouched so it can be
        /// restored afterwards.
        /// </summary>
        private static void AddRequiredColumns(SelectQuery query)
        {
            if (query.Where != null)
            {
                if (query.Columns == null)
                {
                    // A null list already selects every column.
                    return;
                }
                else
                {
                    query.Columns = new List<IColumn>(query.Columns);
                }
                query.Columns.AddRange(query.Where.GetRequiredColumns());
            }
        }

        /// <summary>
        /// Walks the order tree recursively. The result is true as soon as any single Order names
        /// an encrypted property, and false for a null order.
        /// </summary>
        private static bool NeedToSort(IOrderExpression order)
        {
            bool result = false;
            if (order != null)
            {
                Order singleOrder = order as Order;
                if(singleOrder != null)
                {
                    result = EntityInfo<T>.Current.IsPropertyEncrypted(singleOrder.Property.PropertyName);
                }
                else
                {
                    foreach (IOrderExpression innerOrder in order.GetInnerExpressions())
                    {
                        if (NeedToSort(innerOrder))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sorts in place with the order comparer only when an encrypted property is involved.
        /// Otherwise the order the database returned is kept.
        /// </summary>
        private static List<T> Sort(List<T> items, IOrderExpression order)
        {
            if (NeedToSort(order))
            {
                items.Sort(new BusinessObjectOrderComparer<T>(order));
            }
            return items;
        }

        /// <summary>
        /// Gets the items for encrypted base.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public List<T> GetItemsForEncryptedBase(SelectQuery query)
        {
            int? maxCount = query.MaxCount;
            int startIndex = query.StartIndex;
            List<IColumn> columns = query.Columns;
            Factory<T>.AddRequiredColumns(query);
            ICriterion predicate = query.Where;
            // The WHERE clause and paging are cleared so the database returns every row. The order
            // is kept on the query.
            query.Where = null;        
            query.MaxCount = null;
            query.StartIndex = 0;
            List<T> items = Database.Current.ExecuteList<T>(query, this.PropertyMapping);
            List<T> result = new List<T>();
            int i = 0; 
            foreach (T item in Factory<T>.Sort(items, query.Order).ToArray())
            {
                bool ok = true;
                if (predicate != null)
                {
                    ok = predicate.CheckItem(item);
                }
                // i counts matching items already passed. An item is kept once i reaches
                // startIndex, and the loop stops when maxCount items are collected.
                if (ok && startIndex <= i)
                {
                    result.Add(item);
                    if (maxCount.HasValue && result.Count >= maxCount.Value)
                    {
                        break;
                    }
                }
                if (ok)
                {
                    i++;
                }
            }
            query.MaxCount = maxCount;
            query.StartIndex = startIndex;
            query.Where = predicate;
            query.Columns = columns;
            // The sort runs before paging, so for encrypted orders a page holds the rows of the
            // fully sorted result.
            return result;
        }

        /// <summary>
        /// Gets the count for encrypted base.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public int GetCountForEncryptedBase(SelectQuery query)
        {
            // Loads every matching item through GetItems and counts them in memory, so the cost
            // grows with the table.
            return GetItems(query).Count;
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public virtual List<T> GetItems(SelectQuery query)
        {
            // Every query read through this method gets the debug filter, which also covers
            // GetByID, GetAll, the criterion overloads and GetUniqueResult.
            query = PrepareQuery(query);            

            if (EncryptionUtility.Current.IsEncrypted)
            {                
                return GetItemsForEncryptedBase(query);
            }

            return Database.Current.ExecuteList<T>(query, this.PropertyMapping);
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <param name="criterion">The criterion.</param>
        /// <returns></returns>
        public virtual List<T> GetItems(ICriterion criterion)
        {
            SelectQuery query = new SelectQuery();
            query.AddWhereClause(criterion);
            return GetItems(query);
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <param name="criterion">The criterion.</param>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        public virtual List<T> GetItems(ICriterion criterion, IOrderExpression order)
        {
            SelectQuery query = new SelectQuery();
            query.AddWhereClause(criterion);
            query.AddOrder(order);
            return GetItems(query);
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <param name="criterion">The criterion.</param>
        /// <param name="order">The order.</param>
        /// <param name="startRowIndex">Start row index.</param>
        /// <param name="maximumRowsCount">Maximum rows count.</param>
        /// <returns></returns>
        public virtual List<T> GetItems(ICriterion criterion, IOrderExpression order, int startRowIndex, int maximumRowsCount)
        {
            SelectQuery query = new SelectQuery();
            query.AddWhereClause(criterion);
            query.AddOrder(order);
            query.StartIndex = startRowIndex;
            query.MaxCount = maximumRowsCount;
            return GetItems(query);
        }

        /// <summary>
        /// Gets the items by stored procedure.
        /// </summary>
        /// <param name="storedProcedureName">Name of the stored procedure.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public virtual List<T> GetItemsByStoredProcedure(string storedProcedureName, params object[] arguments)
        {
            // Stored procedure reads go straight to the database. They get no debug filter and no
            // in-memory encrypted handling.
            ISqlQuery query = new StoredProcedureQuery(storedProcedureName, arguments);
            return Database.Current.ExecuteList<T>(query, this.PropertyMapping);
        }

        /// <summary>
        ///  Gets the items by stored procedure.
        /// </summary>
        /// <param name="storedProcedureName">Name of the stored procedure.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public virtual List<T> GetItemsByStoredProcedure(string storedProcedureName, List<object> arguments)
        {
            ISqlQuery query = new StoredProcedureQuery(storedProcedureName, arguments);
            return Database.Current.ExecuteList<T>(query, this.PropertyMapping);
        }

        #endregion

        #region GetUniqueResult()

        /// <summary>
        /// Gets the unique result.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public virtual T GetUniqueResult(SelectQuery query)
        {
            if (query == null)
            {
                query = new SelectQuery();
            }

            // Overwrites the caller's MaxCount with 1. Which row comes back depends on the query's
            // order.
            query.MaxCount = 1;

            List<T> result = GetItems(query);

            T firstItem = null;

            if (result.Count > 0)
            {
                firstItem = result[0];
            }

            return firstItem;
        }

        /// <summary>
        /// Gets the unique result.
        /// </summary>
        /// <param name="criterion">The criterion.</param>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        public virtual T GetUniqueResult(ICriterion criterion, IOrderExpression order)
        {
            SelectQuery query = new SelectQuery();
            query.AddWhereClause(criterion);
            query.AddOrder(order);

            return GetUniqueResult(query);
        }

        /// <summary>
        /// Gets the unique result.
        /// </summary>
        /// <param name="criterion">The criterion.</param>
        /// <returns></returns>
        public virtual T GetUniqueResult(ICriterion criterion)
        {
            SelectQuery query = new SelectQuery();
            query.AddWhereClause(criterion);

            return GetUniqueResult(query);
        }

        #endregion

        #region Delete() methods

        #region BuildDeleteCommands()

        /// <summary>
        /// Deletes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public virtual CommandResultInfo Delete(T item)
        {
            CommonCommandManager commandManager = new CommonCommandManager();

            BuildDeleteCommands(item, commandManager);

            CommandResultInfo commandResult = commandManager.ExecuteAllCommandsInQueue(true);

            if (commandResult.Result.Equals(CommandResults.Error))
            {
                Logger.Log(log4net.Core.Level.Error, commandResult.Description);
            }

            return commandResult;
        }

        public virtual CommandResultInfo Delete(int? id)
        {
            // Both a null key and a missing row return an Error result without deleting anything.
            // A found row goes through the full event and cascade path.
            if (!id.HasValue)
            {
                return new CommandResultInfo(CommandResults.Error, "Primary key must be not null.");
            }
            CommandResultInfo result;

            T item = GetByID(id);
            if (item != null)
            {
                result = Delete(item);
            }
            else
            {
                result = new CommandResultInfo(CommandResults.Error, string.Format("Record with ID = {0} not found.", id)); ;
            }
            return result;
        }

        /// <summary>
        /// Deletes the specified items.
        /// </summary>
        /// <param name="items">The items.</param>
        public virtual CommandResultInfo Delete(ICollection<T> items)
        {
            // Every item's commands share one queue and are executed by a single call.
            CommonCommandManager commandManager = new CommonCommandManager();

            foreach (T item in items)
            {
                BuildDeleteCommands(item, commandManager);
            }            

            CommandResultInfo commandResult = commandManager.ExecuteAllCommandsInQueue(true);

            if (commandResult.Result.Equals(CommandResults.Error))
            {
                Logger.Log(log4net.Core.Level.Error, commandResult.Description);
            }

            return commandResult;
        }

        /// <summary>
        /// Overloaded.
        /// </summary>
        /// <param name="condition"></param>
        public virtual CommandResultInfo Delete(ICriterion condition)
        {
            // Loads the matching items through GetItems, so the debug filter and encrypted
            // filtering apply, and then deletes each with events and cascades.
            SelectQuery query = new SelectQuery();

            query.Where = condition;
            return Delete(GetItems(query));
        }

        /// <summary>
        /// Marks all items in table as deleted.
        /// </summary>
        public virtual CommandResultInfo DeleteAll()
        {
            return Delete(GetAll());
        }

        /// <summary>
        /// Deletes physically by specified condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        public virtual void QuickDelete(ICriterion condition)
        {
            CommonCommandManager commandManager = new CommonCommandManager();
            commandManager.AddCommandToQueue(new SqlDeleteCommand<T>(condition, this.PropertyMapping));
            commandManager.ExecuteAllCommandsInQueue(true);
        }

        /// <summary>
        /// Removes all items from database.
        /// </summary>
        public virtual void QuickDeleteAll()
        {
            // Passes a null condition straight to SqlDeleteCommand.
            QuickDelete(null);
        }

        #endregion

        /// <summary>
        /// Order: the deleting event, this item's delete statement, the cascaded children's delete
        /// commands, then the deleted event. The parent is deleted before its children, the reverse
        /// of saving.
        /// </summary>
        public void BuildDeleteCommands(T item, CommonCommandManager commandManager)
        {
            commandManager.AddCommandToQueue(
                new BeforeActionEventCommand<T>(entityDeleting, new CommandEventArgs<T>(item)));

            commandManager.AddCommandToQueue(new SqlDeleteCommand<T>(item));

            foreach (IMetaInfo info in this.PropertyMapping)
            {
                ComplexDBFieldInfo complexInfo = info as ComplexDBFieldInfo;
                // Cascades only top-level mapped objects whose DeleteAction is Cascade. Dotted
                // property names are skipped.
                if (complexInfo != null && !complexInfo.PropertyName.Contains(".") && complexInfo.DeleteAction.Equals(CascadeTypes.Cascade))
                {
                    IBusinessObject value = this.PropertyMapping.GetPropertyValue(item, complexInfo.PropertyName) as IBusinessObject;
                    if (value != null)
                    {
                        value.BuildDeleteCommands(commandManager);
                    }
                }
            }

            commandManager.AddCommandToQueue(new AfterActionEventCommand<T>(entityDeleted, new EventArgs<T>(item)));
        }

        #endregion

        #region GetCount() methods

        #region GetCountbyQuery()
        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public virtual int GetCount(SelectQuery query)
        {
            if (query == null)
            {
                query = new SelectQuery();
            }

            // Clears the caller's column list so only the count column is selected.
            query.Columns = null;

            // With encryption the count comes from loading items through GetItems, which applies
            // the debug filter itself.
            if (EncryptionUtility.Current.IsEncrypted)
            {                
                return GetCountForEncryptedBase(query);
            }

            // Selects one function column built from the configured count and all-columns
            // constants. ExecuteScalar reads it as an int.
            query.AddColumn(new FunctionColumn(
                Config<SqlConstants>.Current.Count,
                Expression.NativeSql(Config<SqlConstants>.Current.AllColumns))
            );
            // Added here because this path does not go through PrepareQuery, so counts match the
            // rows GetItems would return.
            if (this.PropertyMapping.IsDebugable)
            {
                query.AddWhereClause(Expression.Equal(DebugModePropertyName, IsDebugMode));
            }

            return Database.Current.ExecuteScalar<int>(query, this.PropertyMapping);
        }

        #endregion

        #region GetCount()

        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <returns></returns>
        public virtual int GetCount()
        {
            return GetCount(new SelectQuery());
        }

        #endregion

        #region GetCount(ICriterion criterion)

        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <param name="criterion">The criterion.</param>
        /// <returns></returns>
        public virtual int GetCount(ICriterion criterion)
        {
            SelectQuery query = new SelectQuery();
            query.AddWhereClause(criterion);
            return GetCount(query);
        }

        #endregion

        #region GetCount(String filterExpression) [OBSOLETE]

        /// <summary>
        /// Gets the items count.
        /// </summary>
        /// <param name="filterExpression">The filter expression.</param>
        /// <returns></returns>
        [Obsolete]
        public virtual int GetCount(string filterExpression)
        {
            // The string is passed to Expression.NativeSql, which is applied as the count's WHERE
            // clause.
            SelectQuery query = new SelectQuery();
            query.AddWhereClause(Expression.NativeSql(filterExpression));
            return GetCount(query);
        }

        #endregion

        #endregion


        IPropertyMapping IFactory.PropertyMapping
        {
            get { return PropertyMapping; }
        }

        /// <summary>
        /// The hard cast throws InvalidCastException for an item that is not a T. The
        /// BuildSaveCommands and BuildDeleteCommands bridges use `as` and pass null instead.
        /// </summary>
        CommandResultInfo IFactory.Save(IBusinessObject item)
        {
            return Save((T)item);
        }

        void IFactory.BuildSaveCommands(IBusinessObject item, CommonCommandManager commandManager)
        {
            this.BuildSaveCommands(item as T, commandManager);
        }

        IBusinessObject IFactory.GetByID(int? id)
        {
            return this.GetByID(id);
        }

        IBusinessObject IFactory.GetByID(string stringID)
        {
            return this.GetByID(stringID);
        }

        System.Collections.IList IFactory.GetAll()
        {
            return GetAll();
        }

        System.Collections.IList IFactory.GetItems(SelectQuery query)
        {
            return this.GetItems(query);
        }

        System.Collections.IList IFactory.GetItems(ICriterion criterion)
        {
            return this.GetItems(criterion);
        }

        System.Collections.IList IFactory.GetItems(ICriterion criterion, IOrderExpression order)
        {
            return this.GetItems(criterion, order);
        }

        System.Collections.IList IFactory.GetItems(ICriterion criterion, IOrderExpression order, int startRowIndex, int maximumRowsCount)
        {
            return this.GetItems(criterion, order, startRowIndex, maximumRowsCount);
        }

        IBusinessObject IFactory.GetUniqueResult(SelectQuery query)
        {
            return this.GetUniqueResult(query);
        }

        IBusinessObject IFactory.GetUniqueResult(ICriterion criterion, IOrderExpression order)
        {
            return this.GetUniqueResult(criterion, order);
        }

        IBusinessObject IFactory.GetUniqueResult(ICriterion criterion)
        {
            return this.GetUniqueResult(criterion);
        }

        int IFactory.GetCount()
        {
            return GetCount();
        }

        int IFactory.GetCount(ICriterion criterion)
        {
            return GetCount(criterion);
        }

        CommandResultInfo IFactory.Delete(IBusinessObject item)
        {
            return this.Delete((T)item);
        }

        /// <summary>
        /// The int is widened to int?, so this overload never takes the null-key branch of Delete.
        /// </summary>
        CommandResultInfo IFactory.Delete(int id)
        {
            return this.Delete(id);
        }

        CommandResultInfo IFactory.Delete(ICriterion condition)
        {
            return this.Delete(condition);
        }

        CommandResultInfo IFactory.DeleteAll()
        {
            return this.DeleteAll();
        }

        void IFactory.BuildDeleteCommands(IBusinessObject item, CommonCommandManager commandManager)
        {
            this.BuildDeleteCommands(item as T, commandManager);
        }

        #region IAutoCompleteService members

        System.Collections.IList IAutoCompleteService.GetItems(string query)
        {
            return GetItems(query, null);
        }

        /// <summary>
        /// A criterion that is not an ICriterion becomes null, so only the text search across
        /// SearchColumns is applied.
        /// </summary>
        System.Collections.IList IAutoCompleteService.GetItems(string query, object criterion)
        {
            return GetItems(query, criterion as ICriterion);
        }

        #endregion
    }
}
