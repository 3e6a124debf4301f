using Core.DBO.Static;
using norteNia.Controls;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Controls
  {
  /// <summary>
  /// Base class for admin viewer controls, managing associated entities.
  /// </summary>
  /// <typeparam name="MainEntityType">The type of the main entity.</typeparam>
  /// <typeparam name="RelatedEntityType">The type of the related entity.</typeparam>
  /// <typeparam name="BindingEntityType">The type of the entity binding the two models.</typeparam>
  public class BindingViewerControl<MainEntityType, RelatedEntityType, BindingEntityType> : AssociatedItemsViewerControl<MainEntityType, RelatedEntityType, BindingEntityType>, IStatelessControl
    where MainEntityType : class, IBusinessObject, new()
    where RelatedEntityType : class, IBusinessObject, new()
    where BindingEntityType : class, IBusinessObject, new()
    {
    /// <summary>
    /// Gets the entity storage for the admin module.
    /// </summary>
		public virtual IEntityStorage EntityStorage
      {
      get
        {
        return Global.EntityStorage;
        }
      }

    /// <summary>
    /// Gets the main entity's bean for the admin module.
    /// </summary>
		public virtual IEntityBean<MainEntityType> EntityBean
      {
      get
        {
        return this.EntityStorage.GetBean<MainEntityType>();
        }
      }

    /// <summary>
    /// Gets or sets the main entity.
    /// </summary>
    public override MainEntityType Entity
      {
      get
        {
        // The main entity lives in the shared admin entity storage, so every control using this
        // bean sees and changes the same current item.
        return this.EntityBean.CurrentItem;
        }

      set
        {
        // Setting the entity here changes the current item for all controls that share this bean.
        this.EntityBean.CurrentItem = value;
        }
      }

    /// <summary>
    /// Gets the support e-mail for the administration.
    /// </summary>
    public override string SupportEmail
      {
      get
        {
          return GlobalSettingsCollection.Instance.SupportEmailValue;
        }
      }

    /// <summary>
    /// Forces the viewer control to databind.
    /// </summary>
    public void ForceDataBind()
      {
      // Does nothing until RelatableItems exists; it only reloads the listing.
      if (this.RelatableItems != null)
        {
        this.RelatableItems.RetrieveData();
        }
      }
    }
  }
