/*
 * Generic grid renderer bound to a GridView whose items are business object classes with
 * parameterless constructors.
 */
using norteNia.Controls.Collections;
using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Renderers
{
    public interface IGridViewRenderer<T>
        where T : class, IBusinessObject, new()
    {
        GridView<T> Grid { get; set; }
    }
}
