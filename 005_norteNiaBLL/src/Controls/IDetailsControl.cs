/*
 * Control container bound to a single business object through Entity.
 */
using norteNia.Controls;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Controls
{
    public interface IDetailsControl : IControlContainer
    {
        IBusinessObject Entity { get; set; }
    }
}
