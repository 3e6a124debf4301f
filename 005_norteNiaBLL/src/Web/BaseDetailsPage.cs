using System;
using norteNia.Core.Utilities;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.DAL.BusinessObjects;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Base page for all work with entities.
    /// </summary>
    /// <typeparam name="T">Type of entity.</typeparam>
    public abstract class BaseDetailsPage<T> : BaseEntityPage<T> where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// Gets the entity bean.
        /// </summary>
        protected virtual IEntityBean<T> EntityBean
        {
            get
            {
                return EntityStorage.GetBean<T>();
            }
        }

        /// <summary>
        /// Gets or sets the current item.
        /// </summary>
        /// <value>The current item.</value>
        protected virtual T CurrentItem
        {
            get { return EntityBean.CurrentItem; }
            set { EntityBean.CurrentItem = value; }
        }

        protected virtual string PageTitle
        {
            get
            {
                T item = CurrentItem;
                // Throws when there is no current item.
                return TextUtility.FormatText(item.ToString());
            }
        }

        /// <summary>
        /// Performs an update of DetailsArea with the new entity data.
        /// </summary>
        protected virtual void UpdateDetailsArea()
        {
            
        }
        
        /// <summary>
        /// Contains logic for specifying EntityStorage dependently on current <see cref="UrlContext" />.
        /// </summary>
        protected override void UpdateEntityStorageByUrlContext()
        {
            if (UrlContext.PageType == PageType.NewEntity)
            {
                // Keeps an unsaved new item across postbacks; a persisted item is replaced with a
                // fresh instance.
                if (CurrentItem == null || !CurrentItem.IsNew)
                {
                    CurrentItem = new T();
                }
            }
            else
            {
                // Every non-new page type must carry an id; without one, Value throws.
                int id = UrlContext.EntityID.Value;
                UpdateEntityStorageByID<T>(id);
            }
        }

        /// <summary>
        /// Performs an entity storage validation to check for existence of current entity in DB.
        /// </summary>
        protected override void ValidateEntityStorage()
        {
            base.ValidateEntityStorage();
            // Reached when the id in the URL matched no row.
            if (CurrentItem == null)
            {
                throw new NullReferenceException(string.Format("Database doesn't contain a {0} with the id, specified in the url.", typeof(T).Name));
            }
        }

        /// <summary>
        /// Performs an validation of url context to check for conformity with the current entity.
        /// </summary>
        /// <param name="context">An <see cref="IUrlContext"/> instance.</param>
        protected override void ValidateUrlContext(IUrlContext context)
        {
            const string invalidPageTypeExceptionText = @"Invalid page type. You should redirect to listing pages 
                                                             from such an url. Check the url rewriting section in the Web.Config.";
            base.ValidateUrlContext(context);
            // Details pages accept only viewer, editor and new-entity URLs.
            if (context.PageType == PageType.Listing)
            {
                throw new ApplicationException(invalidPageTypeExceptionText);
            }
        }
    }
}
