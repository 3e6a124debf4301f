/*
 * Stores and queries change log records, each keyed by an entity type number and an entity id,
 * through one instance registered as Factory<LogRecord>.Current. The constructor hooks the save
 * event, so every saved record gets the current time as ModificationTime; the ordering lookup and
 * the age-based delete depend on that value. Lookups for one entity build their filter with
 * GetEntityCriterion. The remaining methods delete records for an entity, either all of them or
 * only those picked by modification type and age.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Logging;
using Core.DBO.Static;
using norteNia.Core.EventArguments;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace Core.DBO.Service.Logging {
    public class LogRecordService : Factory<LogRecord> {
        private static LogRecordService instance;
        private static readonly object syncRoot = new object();

        public static LogRecordService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new LogRecordService();
                        Factory<LogRecord>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected LogRecordService() {
            EntitySaving += LogRecordEntitySaving;
        }

        private static void LogRecordEntitySaving(object sender, CommandEventArgs<LogRecord> e) {
            e.Item.ModificationTime = DateTimeUtility.Now;
        }

        public List<LogRecord> GetLastModifiedEntities(IOrderExpression order, int count) {
            var query = new SelectQuery();
            query.MaxCount = count;
            query.Order = order;
            return GetItems(query);
        }

        public List<LogRecord> GetLogRecordsByEntityType(LoggableEntityTypes entityType) {
            // The enum is cast to int because EntityType is compared against its numeric value.
            return GetItems(Expression.Equal("EntityType", (int)entityType));
        }

        public List<LogRecord> GetLogRecordsByEntityType(LoggableEntityTypes entityType, IOrderExpression order, int count) {
            var query = new SelectQuery();
            query.Where = Expression.Equal("EntityType", (int)entityType);
            query.Order = order;
            query.MaxCount = count;
            return GetItems(query);
        }

        public LogRecord GetCreationLogRecord(LoggableEntityTypes entityType, int id) {
            var creationRestriction = Expression.Equal("ModificationType.ModificationTypeID", (int)ModificationTypes.Creation);
            return GetUniqueResult(GetEntityCriterion((int?)entityType, id).And(creationRestriction));
        }

        public LogRecord GetLastLogRecord(LoggableEntityTypes entityType, int id) {
            var order = Order.Desc("ModificationTime");
            // Passes a descending ModificationTime order, so the most recent record of the entity
            // is the one sought.
            return GetUniqueResult(GetEntityCriterion((int?)entityType, id), order);
        }

        /// <summary>
        /// For one entity and the listed modification types, deletes the records saved less than
        /// minimumAge ago or more than maximumAge ago. For example, with a minimumAge of 1 day and
        /// a maximumAge of 30 days, records younger than 1 day or older than 30 days are deleted
        /// and the ones in between stay. A null modificationTypes becomes an empty id list for the
        /// In filter.
        /// </summary>
        public void FilterRecordsByAge(LoggableEntityType entityType, int? id, TimeSpan minimumAge, TimeSpan maximumAge, List<ModificationTypes> modificationTypes) {
            var max = DateTimeUtility.Now.Subtract(maximumAge);
            var maxCriterion = Expression.LessThen("ModificationTime", max);
            var min = DateTimeUtility.Now.Subtract(minimumAge);
            var criterion = Expression.GreatThen("ModificationTime", min).Or(maxCriterion);

            var modifications = Expression.In("ModificationType.ModificationTypeID", GetModificationTypes(modificationTypes));

            Delete(GetEntityCriterion(entityType.ID, id).And(modifications).And(criterion));
        }

        private static List<int> GetModificationTypes(ICollection<ModificationTypes> modificationTypes) {
            if (modificationTypes == null) {
                return new List<int>();
            }

            var result = new List<int>(modificationTypes.Count);
            foreach (var modificationType in modificationTypes) {
                result.Add((int) modificationType);
            }

            return result;
        }

        /// <summary>
        /// Both values are nullable and go to Expression.Equal unchanged.
        /// </summary>
        private static ICriterion GetEntityCriterion(int? entityTypeID, int? id) {
            ICriterion entityType = Expression.Equal("EntityType", entityTypeID);
            ICriterion entityId = Expression.Equal("EntityID", id);
            return entityType.And(entityId);
        }

        /// <summary>
        /// Deletes every log record of the entity, whatever its modification type or age, using the
        /// same filter that GetEntityCriterion builds.
        /// </summary>
        public void RemoveAllRecords(int? entityTypeID, int? id) {
            ICriterion entityType = Expression.Equal("EntityType", entityTypeID);
            ICriterion entityId = Expression.Equal("EntityID", id);
            var criteria = entityType.And(entityId);
            Delete(criteria);
        }
    }
}
