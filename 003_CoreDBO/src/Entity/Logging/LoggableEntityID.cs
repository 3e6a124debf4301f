/*
 * Value type that pairs an integer ID with a LoggableEntityTypes value, so two logged entities
 * compare equal only when both the ID and the type match.
 */
using System;
using norteNia.Core.Extension;
using Core.DBO.Static;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;

namespace Core.DBO.Entity.Logging
{
    public struct LoggableEntityID
    {
        #region Fields

        private int id;
        private LoggableEntityTypes entityType;

        #endregion

        #region Public Properties

        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public LoggableEntityTypes EntityType
        {
            get { return this.entityType; }
            set { this.entityType = value; }
        }

        #endregion

        #region Public methods

        public override bool Equals(object obj)
        {
            // Any other type, including null, is never equal.
            if(!(obj is LoggableEntityID))
                return false;

            LoggableEntityID id = (LoggableEntityID)obj;

            return this.id.Equals(id.id)
                && entityType.Equals(id.entityType);
        }

        public override int GetHashCode()
        {
            // Hashes only the ID, so equal values still hash alike; ID 5 under two different types
            // gives the same hash but compares unequal.
            return id.GetHashCode();
        }

        #endregion

        public LoggableEntityID(int id, LoggableEntityTypes entityType)
        {
            this.id = id;
            this.entityType = entityType;
        }
    }
}
