/*
 * Holds one process-wide MediaCategoryType collection, created when the type initializes, behind
 * an Instance property whose get and set are serialized on syncRoot.
 */
using System;
using Core.DBO.Entity.Media;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class MediaCategoryTypesCollection : StaticEntityCollection<MediaCategoryType>
    {
        private static MediaCategoryTypesCollection instance = new MediaCategoryTypesCollection();

        protected static readonly Object syncRoot = new Object();

        public static MediaCategoryTypesCollection Instance
        {
            get
            {
                lock (syncRoot)
                {
                    return instance;
                }
            }
            // Replacing the instance swaps only the reference under the lock; the collection's own
            // contents get no locking here.
            set
            {
                lock (syncRoot)
                {
                    instance = value;
                }
            }
        }

        public MediaCategoryTypesCollection()
            : base()
        { }
    }
}
