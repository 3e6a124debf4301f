/*
 * Customer listing page that holds two listing controls and uses only one per request, chosen by
 * the UseEmailAsLogin site option. CustomerListingWithoutLogin is used when the option is on, and
 * CustomerListing otherwise. OnInit shows the chosen control and hides the other. OnLoad turns on
 * its check-box column for users above read permission or when customer export is enabled.
 * AddActionButtons adds an export button bound to the same control and to the listing update
 * panel.
 */
using System;
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Actions.Customers;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Security.DTO.Menu;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.CustomerPages
{
    public partial class CustomerListingPage : Core.Web.Objects.Controls.CoreListingPage<Core.DBO.Entity.Customers.Customer>
    {
		#region Properties

        /// <summary>
        /// Returns the same control that OnInit made visible, because both read
        /// IsUseEmailAsLoginEnabled.
        /// </summary>
        protected override ICollectionEditorControl<Core.DBO.Entity.Customers.Customer> Listing
        {
            get
            {
                if (IsUseEmailAsLoginEnabled)
                {
                    return this.CustomerListingWithoutLogin;
                }

                return this.CustomerListing;
            }
        }

	    public override int ModuleID
	    {
	        get { return (int)Modules.CustomerManagement; }
	    }

        /// <summary>
        /// Queries the site options on each read without caching, so every member sees the option's
        /// current value.
        /// </summary>
        protected static bool IsUseEmailAsLoginEnabled
        {
            get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.UseEmailAsLogin); }
        }
		#endregion

        #region Event handlers
		#region Base events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (IsUseEmailAsLoginEnabled)
            {
                this.CustomerListing.Visible = false;
                this.CustomerListingWithoutLogin.Visible = true;
            }
            else
            {
                this.CustomerListing.Visible = true;
                this.CustomerListingWithoutLogin.Visible = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var hasExporting = SiteOptionsCollection.Instance.IsCustomerExportEnabled;
            var hasAdmin = this.PagePermissions > PermissionTypes.Read;

            if (IsUseEmailAsLoginEnabled)
            {
                // The column appears when either condition holds. For example, a read-only user
                // still gets it while customer export is enabled.
                this.CustomerListingWithoutLogin.ShowCheckBoxColumn = hasAdmin || hasExporting;
            }
            else
            {
                this.CustomerListing.ShowCheckBoxColumn = hasAdmin || hasExporting;
            }
        }

        #endregion

        #endregion
        #region Methods
        #region Instance Methods

        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            ExportCustomersAction exportAction;

            if (IsUseEmailAsLoginEnabled)
            {
                // The export action is bound to whichever listing is active, so it works on the
                // control the user actually sees.
                exportAction = new ExportCustomersAction(this.CustomerListingWithoutLogin, this.CustomerListingUpdatePanel);
            }
            else
            {
                exportAction = new ExportCustomersAction(this.CustomerListing, this.CustomerListingUpdatePanel);
            }

			var exportActionButton = new ActionButton(exportAction);

            // One button instance is added to both the top and bottom toolbars.
            this.TopToolbar.AddButton(exportActionButton);
            this.BottomToolbar.AddButton(exportActionButton);
        }

        #endregion
        #endregion
    }
}
