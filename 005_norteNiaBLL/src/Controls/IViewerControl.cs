/*
 * Typed control that holds one business object of type T in Entity.
 */
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Controls
{
    public interface IViewerControl<T>
        where T : class, IBusinessObject, new()
    {
        T Entity { get; set; }
    }

}
