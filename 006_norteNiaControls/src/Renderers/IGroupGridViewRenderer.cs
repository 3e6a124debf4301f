/*
 * Grid renderer that also holds a group collection of the same item type T.
 */
using norteNia.Controls.Collections;
using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Renderers
{
    public interface IGroupGridViewRenderer<T> : IGridViewRenderer<T>
        where T : class, IBusinessObject, new()
    {
        IGroupCollection<T> GroupGrid { get; set; }
    }
}
