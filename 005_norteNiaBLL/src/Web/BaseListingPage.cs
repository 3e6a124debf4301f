using System;
using norteNia.BLL.Controls;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.EventArguments;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Base page for all work with entities.
    /// </summary>
    /// <typeparam name="T">Type of entity.</typeparam>
    public abstract class BaseListingPage<T> : BaseEntityPage<T> where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// Contains collection of items and management actions.
        /// </summary>
        /// <value>An <see cref="ICollectionEditorControl{T}"/> instance.</value>
        protected abstract ICollectionEditorControl<T> Listing { get; }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Listeners are attached only when the subclass provides a listing control.
            if (Listing != null)
            {
                Listing.AddViewItemClickListener(ViewItemClickHandler);
                Listing.AddEditItemClickListener(EditItemClickHandler);
            }
        }

        /// <summary>
        /// Redirects to the viewer page of an entity <value>item</value>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs{T}"/> with selected entity value.</param>
        protected virtual void ViewItemClickHandler(object sender, EventArgs<T> e)
        {
            // Items without a primary key are ignored.
            if (e.Item.PrimaryKeyValue != null)
            {
                GoToViewPage(e.Item.PrimaryKeyValue.Value);
            }
        }

        /// <summary>
        /// Redirects to the editor page of an entity <value>item</value>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs{T}"/> with selected entity value.</param>
        protected virtual void EditItemClickHandler(object sender, EventArgs<T> e)
        {
            if (e.Item.PrimaryKeyValue != null)
            {
                GoToEditorPage(e.Item.PrimaryKeyValue.Value);
            }
        }
    }
}
