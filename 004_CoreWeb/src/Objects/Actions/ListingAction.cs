/*
 * Provides the base for actions tied to a listing grid. It stores the ListingControl given at
 * construction or through the setter. It hides the action unless the inherited visibility check
 * passes and the listing holds at least one item that is not new, so an empty grid, or one holding
 * only unsaved rows, shows no such action.
 */
using System;
using norteNia.Core.Security;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Actions
{
    public abstract class ListingAction<T> : AbstractAction
        where T: class, IBusinessObject, new()
    {
        /// <summary>
        /// Represents grid block, on which action depends.
        /// Action is available if grid exists and is not empty.
        /// </summary>
        private ListingControl<T> listing;
        public ListingControl<T> Listing
        {
            get { return listing; }
            set { listing = value; }
        }

        protected ListingAction(ListingControl<T> listing)
        {
            this.listing = listing;
        }

        protected ListingAction(ListingControl<T> listing, IActionDescription actionDescription)
            : base(actionDescription)
        {
            this.listing = listing;
        }

        public override bool Visible
        {
            get
            {
                if (!base.Visible)
                    return false;
                // Listing is checked for null first because both the constructor and the setter
                // accept null.
                return Listing != null && Listing.CountOfNotNewItems > 0;
            }
        }
    }
}
