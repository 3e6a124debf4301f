using System;
using System.Collections.Generic;
using System.Reflection;

namespace norteNia.Validation
{
    /// <summary>
    /// Lists the validated properties of a type by name and reads their values.
    /// </summary>
    public interface IPropertyProvider
    {
        Dictionary<string, PropertyInfo> GetProperties<T>() where T : class, new();

        Dictionary<string, PropertyInfo> GetProperties(Type type);

        T GetPropertyValue<T>(object item, string propertyName);
    }
}
