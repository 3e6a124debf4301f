namespace Core.Web.Objects.Shopping
{
    /// <summary>
    /// Marks the storage of the attribute values a customer has chosen (AttributeValuesStorage).
    /// </summary>
    public interface IAttributeValuesStorage
    {
    }
}
