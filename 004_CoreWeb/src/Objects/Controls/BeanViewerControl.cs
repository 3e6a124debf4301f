/*
 * Viewer whose entity is held in the global entity storage's bean for T rather than in the
 * control. It rebinds itself when that bean's current item changes while the control is visible.
 */
namespace Core.Web.Objects.Controls
{
  using System;
  using norteNia.BLL.Controls;
  using norteNia.DAL.BusinessObjects;
  using norteNia.BLL.Web;
  using norteNia.Core.EventArguments;

  public class BeanViewerControl<T> : CoreViewerControl<T> where T : class, IBusinessObject, new()
  {
    public virtual IEntityStorage EntityStorage
    {
      get { return Global.EntityStorage; }
    }

    public virtual IEntityBean<T> EntityBean
    {
      get
      {
        // The bean is looked up on each access. Without storage or a bean, the Entity getter gives
        // null and its setter does nothing.
        if (this.EntityStorage != null)
        {
          return this.EntityStorage.GetBean<T>();
        }
        return null;
      }
    }

    public override T Entity
    {
      get
      {
        if (this.EntityBean != null)
        {
          return this.EntityBean.CurrentItem;
        }
        return default(T);
      }
      set
      {
        if (this.EntityBean != null)
        {
          this.EntityBean.CurrentItem = value;
        }
      }
    }

    protected override void OnInit(EventArgs e)
    {
      if (this.EntityBean != null)
      {
        // The handler added here is removed in OnUnload, so the shared bean stops calling into
        // this control once it unloads.
        this.EntityBean.AddCurrentItemChangedHandler(this.CurrentItemChanged);
      }
      base.OnInit(e);
    }

    protected override void OnUnload(EventArgs e)
    {
      base.OnUnload(e);
      if (this.EntityBean != null)
      {
        this.EntityBean.RemoveCurrentItemChangedHandler(this.CurrentItemChanged);
      }
    }

    private void CurrentItemChanged(object sender, EventArgs<T> args)
    {
      // Rebinding is skipped while the control is hidden or the entity is null.
      if (this.Visible && this.Entity != null)
      {
        this.ForceDataBind();
      }
    }
  }
}
