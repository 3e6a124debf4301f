namespace norteNia.Core.Reflection
{
    using System.Reflection;

    /// <summary>
    /// Reads and writes the value of one property on any object of its type.
    /// </summary>
    public interface IPropertyAccessor
    {
        PropertyInfo Property { get; set; }

        object Get(object item);

        void Set(object item, object value);
    }
}
