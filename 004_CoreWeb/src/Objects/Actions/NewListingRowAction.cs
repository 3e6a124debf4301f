/*
 * Defines an action whose DoAction adds a new row directly to the listing's grid through
 * AddNewRow. It requires at least Write permission.
 */
using System;

using norteNia.Core.Security;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using norteNia.BLL.Actions;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Actions
{
    public class NewListingRowAction<T> : ListingAction<T>
        where T : class, IBusinessObject, new()
    {
        public NewListingRowAction(ListingControl<T> listing, string entityTitle)
            : base(listing)
        {
            // entityTitle is lower-cased before it is formatted into the description template, so
            // a null title throws here.
            string description = string.Format(ActionsUI.Current.NewActionDescriptionTemplate, entityTitle.ToLower());
            ActionDescription = new ActionDescription(ActionsUI.Current.NewActionTitle, 
                description, ImageCollection.New);
            MinimalPermissionLevel = PermissionTypes.Write;
        }

        public override void DoAction()
        {
            Listing.Grid.AddNewRow();
        }

        public override bool Visible
        {
            // This replaces the ListingAction rule instead of extending it. It neither calls
            // base.Visible nor requires existing items, so the action still shows on an empty grid
            // as long as a grid exists and ControlPermission reaches Write.
            get { return Listing != null && Listing.Grid != null && this.ControlPermission >= MinimalPermissionLevel; }
        }
    }
}
