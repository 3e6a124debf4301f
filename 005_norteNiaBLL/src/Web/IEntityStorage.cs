/*
 * Hands out an IEntityBean for any business-object type T, with the bean's own constraints.
 */
namespace norteNia.BLL.Web
{
    public interface IEntityStorage
    {
        IEntityBean<T> GetBean<T>()
            where T : class, norteNia.DAL.BusinessObjects.IBusinessObject, new();
    }
}
