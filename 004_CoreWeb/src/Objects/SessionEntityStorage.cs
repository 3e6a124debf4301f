using System;
using System.Collections.Generic;

using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects
{
    /// <summary>
    /// Keeps one bean per entity type, created on first use and reused afterwards. The dictionary
    /// has no locking, so concurrent callers on one instance need outside synchronisation.
    /// </summary>
    public class SessionEntityStorage : IEntityStorage
    {
        private readonly Dictionary<Type, Object> beans = new Dictionary<Type, Object>();

        /// <summary>
        /// Gets the bean.
        /// </summary>
        /// <typeparam name="T">The type of business entities</typeparam>
        /// <returns>Returns the bean to manage business entities of specified type</returns>
        public IEntityBean<T> GetBean<T>() where T : class, IBusinessObject, new()
        {
            // Only SessionEntityBean<T> is ever stored under typeof(T), so this cast does not
            // yield null.
            if (this.beans.ContainsKey(typeof(T)))
                return beans[typeof(T)] as IEntityBean<T>;
            else
            {
                IEntityBean<T> bean = new SessionEntityBean<T>();
                beans[typeof(T)] = bean;

                return bean;
            }
        }
    }
}
