/*
 * Exposes a settable order expression and an UpdateOrder call for sortable controls.
 */
using norteNia.DAL.Queries.Orders;

namespace norteNia.Controls.Collections
{
    public interface ISortableControl
    {
        IOrderExpression Order { get; set; }

        void UpdateOrder();
    }
}
