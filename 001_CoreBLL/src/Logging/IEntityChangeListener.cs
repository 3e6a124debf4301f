/*
 * Declares a listener that is told about a modified business object and returns a command result.
 */
using norteNia.Core.Commands;
using Core.DBO.Static;
using norteNia.DAL.BusinessObjects;

namespace Core.BLL.Logging
{
    public interface IEntityChangeListener
    {
        CommandResultInfo Notify(IBusinessObject item, ModificationTypes modificationType);
    }
}
