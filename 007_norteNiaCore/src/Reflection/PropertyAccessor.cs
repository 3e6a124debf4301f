namespace norteNia.Core.Reflection
{
    using System.Reflection;

    /// <summary>
    /// Property access through reflection.
    /// </summary>
    public class PropertyAccessor : IPropertyAccessor
    {
        public PropertyInfo Property { get; set; }

        public object Get(object item)
        {
            return Property.GetValue(item, null);
        }

        public void Set(object item, object value)
        {
            Property.SetValue(item, value, null);
        }
    }
}
