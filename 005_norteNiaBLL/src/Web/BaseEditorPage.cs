using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Base page for all work with entities.
    /// </summary>
    /// <typeparam name="T">Type of entity.</typeparam>
    public abstract class BaseEditorPage<T> : BaseDetailsPage<T>
        where T : class, IBusinessObject, new()
    {
        /// <summary>
        /// Holds a button for viewing the entity details.
        /// </summary>
        protected HtmlInputButton ViewDetails;

        /// <summary>
        /// Contains information about current entity.
        /// </summary>
        /// <value>An <see cref="IEditablePlaceHolder{T}"/> instance.</value>
        protected abstract IEditablePlaceHolder<T> Editor { get; }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Editor != null)
            {
                // Cancelling an edit returns to the listing for the same parent context.
                Editor.Canceling += CancelEditClickHandler;
            }
        }

        protected virtual void CancelEditClickHandler(object sender, EventArgs e)
        {
            GoToListingPage();
        }

        protected virtual void ViewItemClickHandler(Dictionary<string, string> args)
        {
            // A new item without a primary key has no view page, so nothing happens.
            if (CurrentItem.PrimaryKeyValue != null)
            {
                GoToViewPage(CurrentItem.PrimaryKeyValue.Value);
            }
        }
    }
}
