/*
 * Admin listing page for currencies. It hands the base listing page its CurrencyListing control
 * and the currency management module number. On each load it shows the row check-box column only
 * to users whose permission ranks above Read. It also adds an update-currencies button after the
 * base toolbar buttons.
 */
using System;
using Core.DBO.Entity.Currencies;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Actions.Currencies;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Security.DTO.Menu;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.CurrencyPages
{
    public partial class CurrencyListingPage : CoreListingPage<Core.DBO.Entity.Currencies.Currency>
    {
        protected override ICollectionEditorControl<Currency> Listing
        {
            get { return this.CurrencyListing; }
        }

	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.CurrencyManagement; }
	    }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // The comparison uses the enum order of PermissionTypes, so a user with exactly Read
            // permission gets false and no check-box column.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
		}

        protected override void AddActionButtons()
        {
            base.AddActionButtons();
			// The action is built around the same listing control that the Listing property
			// returns.
			var updateCurrenciesAction = new UpdateCurrenciesAction(this.Listing);
            var actionButton = new ActionButton(updateCurrenciesAction);
            // One button instance goes to each toolbar that exists, and a toolbar that is null is
            // skipped.
            if (this.TopToolbar != null)
            {
                this.TopToolbar.AddButton(actionButton);
            }

            if (this.BottomToolbar != null)
            {
                this.BottomToolbar.AddButton(actionButton);
            }
        }
    }
}
