/*
 * Base editor whose Entity is the current item of the bean for T in the global entity storage, so
 * editors sharing a bean edit the same item. It listens to the bean's change event from OnInit
 * until OnUnload and rebinds when visible. After a successful save it fires that event. On an
 * editor or new page for T, it then stores the action result under a state key and redirects to
 * the saved record's editor. The next request's OnInit restores that result once.
 */
using System;
using norteNia.Controls;
using System.Web.UI;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Controls;
using norteNia.Core.EventArguments;
using System.Web.UI.WebControls;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core;

namespace Core.Web.Objects.Controls
{
    public class BeanEditorControl<T>: CoreEditorControl<T>  
        where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// State key under which the action result survives the redirect after a save.
        /// </summary>
        private string actionResultKey = "actionResult";

        public virtual IEntityStorage EntityStorage { get { return Global.EntityStorage; } }

        public virtual IEntityBean<T> EntityBean
        {
            get
            {
                if (EntityStorage != null)
                {
                    return EntityStorage.GetBean<T>();
                }
                return null;
            }
        }

        /// <summary>
        /// Without storage or a bean, the getter yields null and the setter does nothing.
        /// </summary>
        public override T Entity
        {
            get
            {
                if (EntityBean != null)
                {
                    return EntityBean.CurrentItem;
                }
                return null;
            }
            set
            {
                if (EntityBean != null)
                {
                    EntityBean.CurrentItem = value;
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            
            if (this.EntityBean != null)
            {
                this.EntityBean.AddCurrentItemChangedHandler(CurrentItemChanged);
            }

            base.OnInit(e);
            // Restores a result that UpdateUrl stored before the redirect.
            LoadStateAfterUrlUpdate();
        }

        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);
            if (this.EntityBean != null)
            {
                // Unsubscribing stops the bean from keeping this control reachable and calling it
                // after the page is done.
                this.EntityBean.RemoveCurrentItemChangedHandler(CurrentItemChanged);
            }
        }

        public override void Save()
        {
            base.Save();
            if(this.EntityBean != null && ActionResult != null && ActionResult.Result.Equals(norteNia.Core.ActionResults.Success))
            {
                // Notifies every listener on the bean, this editor included, that the item
                // changed, before the URL may move to the saved record.
                this.EntityBean.FireCurrentItemChangedEvent();
                UpdateUrl();
            }  
            
        }

        public override void Cancel()
        {
            base.Cancel();

            if (this.EntityBean != null)
            {
                this.EntityBean.CurrentItem = null;
            }
        }

        private void CurrentItemChanged(object sender, EventArgs<T> args)
        {
            // Hidden editors and an empty bean skip the rebind.
            if (this.Visible && Entity != null)
            {
                ForceDataBind();
            }
        }
        
        private void UpdateUrl()
        {
            IManagementController page = this.Page as IManagementController;
            if (page != null && Entity.PrimaryKeyValue != null)
            {                
                // Redirects only when the page is an editor or new page for this exact entity type, so a
                // nested editor does not steal the page navigation; a new page moves to the saved record's editor.
                bool isSingleNodeEdit = page.UrlContext.EntityType == typeof(T) && (page.UrlContext.PageType == PageType.Editor || page.UrlContext.PageType == PageType.New);
                if (isSingleNodeEdit)
                {
                    SaveItem(this.actionResultKey, ActionResult);
                    // Example: saving a new T on its New page yields key 42, and the page moves to
                    // T's editor URL for 42 with the same parent IDs.
                    String url = page.UrlBuilder.GetClientEditorUrl(page.UrlContext.EntityType, Entity.PrimaryKeyValue.Value, page.UrlContext.ParentEntityIDs);
                    page.GoToPage(url);
                }
            }
        }

        private void LoadStateAfterUrlUpdate()
        {
            if (StateContainsItem<norteNia.Core.ActionResultDescriptor>(this.actionResultKey))
            {
                ActionResult = LoadItem<norteNia.Core.ActionResultDescriptor>(this.actionResultKey);
                RemoveItemKey(this.actionResultKey);
            }
        }
    }
}
