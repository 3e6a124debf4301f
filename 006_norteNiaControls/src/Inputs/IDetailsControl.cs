/*
 * A control container bound to one settable business object.
 */
using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Inputs
{
    public interface IDetailsControl : IControlContainer
    {
        IBusinessObject Entity { get; set; }
    }
}
