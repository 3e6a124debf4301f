namespace norteNia.Core.Model
{
    /// <summary>
    /// Entity identified by a key of type T.
    /// </summary>
    public interface IEntity<T>
    {
        T ID { get; set; }

        string EntityTitle { get; }
    }
}
