using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Collections
{
    /// <summary>
    /// A row collection whose rows are items of type T.
    /// </summary>
    public interface IRowCollection<T> : IRowCollection where T : class, IBusinessObject, new()
    {
    }
}
