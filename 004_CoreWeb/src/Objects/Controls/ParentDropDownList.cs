/*
 * Parent selection drop-down for any business object type that applies the configured admin CSS
 * class when constructed.
 */
namespace Core.Web.Objects.Controls
{
  using norteNia.Controls.Collections;
  using norteNia.Core.Config.Constants;
  using norteNia.DAL.BusinessObjects;
  using Core.Web.Constants;

  public class ParentDropDownList<T> : norteNia.Controls.Collections.ParentDropDownList<T> where T : class, IBusinessObject, new()
  {
    public ParentDropDownList()
    {
      // Derived lists that call base() pick up this class.
      this.CssClass = Config<CssConstants>.Current.AdminDropDownListClass;
    }
  }
}
