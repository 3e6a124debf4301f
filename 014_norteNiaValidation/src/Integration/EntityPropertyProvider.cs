using System;
using System.Collections.Generic;
using System.Reflection;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.Validation;

namespace norteNia.Integration.Validation
{
    /// <summary>
    /// Properties of an entity as its mapping lists them, by full name: "Title", and also the
    /// properties of related entities such as "Account.Login".
    /// </summary>
    public class EntityPropertyProvider : IPropertyProvider
    {
        public Dictionary<string, PropertyInfo> GetProperties<T>() where T : class, new()
        {
            return GetProperties(typeof(T));
        }

        public Dictionary<string, PropertyInfo> GetProperties(Type type)
        {
            Dictionary<string, PropertyInfo> result = new Dictionary<string, PropertyInfo>();
            IBusinessObject entity = (IBusinessObject) Activator.CreateInstance(type);
            foreach (IMetaInfo info in entity.PropertyMapping)
            {
                result[info.PropertyName] = info.Property;
            }
            return result;
        }

        public T GetPropertyValue<T>(object item, string propertyName)
        {
            return (T) ((IBusinessObject) item).GetProperty(propertyName);
        }
    }
}
