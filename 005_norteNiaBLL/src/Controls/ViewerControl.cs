/*
 * A details control that adds nothing to DetailsControl<T> beyond declaring IViewerControl<T>.
 */
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Controls
{
    public class ViewerControl<T> : DetailsControl<T>, IViewerControl<T>
        where T : class, IBusinessObject, new()
    {
    }
}
