/*
 * Builds and caches, once per entity type, the metadata index for a business object type by
 * reflecting over its public instance properties. Current creates the instance on first use and
 * registers it in the shared cache keyed by the type. The constructor initializes the base index,
 * then lets each property's field info add itself, timing the work in the performance log when the
 * database configuration asks for it.
 */
using System;
using System.Reflection;
using log4net;
using Wintellect.PowerCollections;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config;
using System.Diagnostics;
using norteNia.Core.Utilities;
using System.Collections.Generic;

namespace norteNia.DAL.MetaData
{
    [Serializable]
    public class EntityInfo<T> : EntityInfo where T : new()
    {
        private static readonly object syncRoot = new object();
        private readonly ILog perfomanceLogger = LogManager.GetLogger("Perfomance");

        private static EntityInfo<T> current;

        public static EntityInfo<T> Current
        {
            get
            {
                lock (syncRoot)
                {
                    if (current == null)
                    {
                        current = new EntityInfo<T>();
                        // Registration happens only here, so an instance built by calling the
                        // public constructor directly is not put in the cache.
                        lock (cache)
                        {
                            cache[typeof(T)] = current;
                        }
                    }
                    return current;
                }
            }
        }

        private readonly Stopwatch timer;

        public EntityInfo()
        {
            if (ConfigurationContainer.Current.Database.LogPerfomance)
            {
                timer = new Stopwatch();
                timer.Start();
                perfomanceLogger.DebugFormat("Start indexing properties (Type = {0}).", typeof(T).FullName);
            }

            // Runs before the property loop because each field info is created against Table.
            IntializeEntityInfo();

            // One type set, seeded with T, is shared by every property's AddMetaInfo call, while
            // each property gets an empty prefix and its own empty foreign-key stack.
            Set<Type> types = new Set<Type>();
            types.Add(typeof(T));
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            if (!ArrayUtility.IsNullOrEmpty(properties))
            {
                foreach (PropertyInfo info in properties)
                {
                    IMetaInfo currentInfo = CreateFieldInfo(info, Table, true);
                    currentInfo.AddMetaInfo(string.Empty, this, types, new Stack<ForeignKeyInfo>());
                }
            }

            if (ConfigurationContainer.Current.Database.LogPerfomance)
            {
                timer.Stop();
                perfomanceLogger.DebugFormat("Finish indexing properties (Type = {0}, elapsed time - {1} miliseconds).",
                    typeof(T).FullName, timer.ElapsedMilliseconds);
            }
        }

        public override Type EntityType
        {
            get { return typeof(T); }
        }

        public override IBusinessObject CreateInstance()
        {
            // Returns null if T does not implement IBusinessObject, since the as cast does not
            // throw.
            return new T() as IBusinessObject;
        }
    }
}
