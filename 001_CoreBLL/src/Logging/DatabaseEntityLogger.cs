/*
 * Writes a database log record whenever an entity of type T is changed or deleted. Each concrete
 * subclass binds T to a loggable entity type. The constructor also subscribes to the factory's
 * delete event, so deletions are logged without a caller. Notify runs under a lock, calls
 * RemoveRedudantRecords, checks the modification type, then saves a LogRecord with the current
 * account.
 */
namespace Core.BLL.Logging {
    using System;
    using System.Collections.Generic;

    using Core.DBO.Entity.Logging;
    using Core.DBO.Entity.Security;
    using Core.DBO.Service.Logging;
    using Core.DBO.Static;

    using norteNia.Core.Commands;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.EventArguments;
    using norteNia.Core.Logging;
    using norteNia.Core.Model;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.Common;

    using log4net.Core;

    using norteNia.BLL.Security;

    public abstract class DatabaseEntityLogger<T> : IEntityChangeListener
        where T : class, IBusinessObject, new() {
        /// <summary>
        /// The field is static in a generic class, so there is one lock per closed type T, and
        /// loggers for different entity types don't block each other.
        /// </summary>
        private static readonly object syncRoot = new object();

        private readonly LoggableEntityType entityType;

        /// <summary>
        /// Throws ArgumentException when the type is missing from LoggableEntityTypeCollection, so
        /// a logger can't be built without its lookup data.
        /// </summary>
        protected DatabaseEntityLogger(LoggableEntityTypes entityType) {
            if (!LoggableEntityTypeCollection.Instance.ContainsKey((int)entityType)) {
                throw new ArgumentException(string.Format("LoggableEntityType \"{0}\" could not be bound.", entityType));
            }
            this.entityType = LoggableEntityTypeCollection.Instance[(int)entityType];

            Factory<T>.Current.EntityDeleted += this.EntityDeletedHandler;
        }

        public CommandResultInfo Notify(IBusinessObject item, ModificationTypes modificationType) {
            // Requires an exact type match, so subclasses of T and items without a key are skipped
            // with a default result. The item must also implement IEntity<int>, or the title cast
            // below throws.
            if (item == null || item.PrimaryKeyValue == null || item.GetType() != typeof(T)) {
                return new CommandResultInfo();
            }

            lock (syncRoot) {
                // Runs before the new record is saved. It passes this entity's ID, the configured
                // minimum and maximum record ages, and the Update type to LogRecordService.
                this.RemoveRedudantRecords(item.PrimaryKeyValue);

                var result = CheckModificationType(modificationType);
                if (!result.IsSuccess) {
                    return result;
                }

                var currentModificationType = ModificationTypeCollection.Instance[(int)modificationType];
                // The account is null when the current user isn't an Account.
                var user = SecurityController.CurrentUser as Account;
                var record = new LogRecord {
                                               Account = user,
                                               ModificationType = currentModificationType,
                                               EntityID = item.PrimaryKeyValue,
                                               EntityType = this.entityType,
                                               Title = ((IEntity<int>)item).EntityTitle
                                           };

                return record.Save();
            }
        }

        private void EntityDeletedHandler(object sender, EventArgs<T> e) {
            if (e == null || e.Item == null || e.Item.PrimaryKeyValue == null) {
                return;
            }

            // Deletions go through the same path as explicit calls, including the lock and the age
            // filtering.
            this.Notify(e.Item, ModificationTypes.Deletion);
        }

        private void RemoveRedudantRecords(int? id) {
            var types = new List<ModificationTypes> { ModificationTypes.Update };

            LogRecordService.Instance.FilterRecordsByAge(
                this.entityType, id, Config<LogConfig>.Current.MinimumLogRecordAge,
                Config<LogConfig>.Current.MaximumLogRecordAge, types);
        }

        private static CommandResultInfo CheckModificationType(ModificationTypes modificationType) {
            if (ModificationTypeCollection.Instance.ContainsKey((int)modificationType)) {
                return new CommandResultInfo();
            }

            // A missing modification type is logged as a warning and returned as an error result
            // instead of being thrown.
            Logger.Log(Level.Warn, "ModificationTypeCollection is not initialized.");

            return new CommandResultInfo(CommandResults.Error, "ModificationTypeCollection is not initialized.");
        }
    }
}
