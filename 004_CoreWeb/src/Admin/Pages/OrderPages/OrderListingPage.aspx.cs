/*
 * Lists payment orders, and a new order starts by choosing a customer. The New button opens a
 * customer lookup on the client, and picking a customer stores the choice in session and moves to
 * the new-item page. The buttons replace those of the base listing page, so only New (when the
 * customer profile option is on) and Delete appear, on whichever of the top and bottom toolbars
 * exist. Row checkboxes show only above read permission.
 */
using System.ComponentModel;

using Core.DBO.Static;
using Core.DBO.Entity.Orders;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.Orders;
using Core.Web.Objects.Controls;

using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

using Config = norteNia.Core.Config.Constants.Config<Core.DBO.Config.Orders.PaymentOrderConfig>;
using norteNia.Core.Security;


namespace Core.Web.Admin.Pages.OrderPages
{

    [Description("Orders listing")]
    public partial class OrderListingPage : CoreListingPage<PaymentOrder>
	{

        #region Overriden Properties

        protected override ICollectionEditorControl<PaymentOrder> Listing
		{
			get { return OrderListing; }
		}

        public override int ModuleID
        {
            get { return (int)Modules.OrderManagement; }
        }

        #endregion

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // Subscribed in OnInit so the handler is attached before the lookup can raise its
            // change event on a postback.
            CustomersLookup.SelectedItemChanged += CustomerSelected;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Read-only users get no selection checkboxes, so they have no rows to pass to the
            // delete action.
            Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
        }

        private void CustomerSelected(object sender, System.EventArgs e)
        {
            // The customer ID is kept in session under the configured key so it is still there
            // after the move to the new page.
            Session[Config<SessionKeys>.Current.SelectedCustomer] = CustomersLookup.SelectedValue;
            GoToNewPage();
        }

        protected override void AddActionButtons()
        {
            // Base buttons are not added. New appears only when the customer profile site option
            // is on, and Delete always appears.
            if (SiteOptionsCollection.Instance.CheckOption(SiteOptions.CustomerProfileEnabled))
            {
                AddNewButton();
            }

            AddDeleteButton();
        }

        private void AddNewButton()
        {
            IActionDescription actionDescription = new ActionDescription();
            actionDescription.Title = Config<ActionsUI>.Current.NewActionTitle;
            actionDescription.EnabledTooltip = string.Format(Config<ActionsUI>.Current.NewActionDescriptionTemplate, EntityTitle);
            actionDescription.EnabledImage = ImageCollection.New;
            actionDescription.DisabledImage = ImageCollection.NewDisabled;

            ClientSideAction newAction = new ClientSideAction();
            newAction.ActionDescription = actionDescription;

            ActionButton newButton = new ActionButton(newAction);
            // New opens the customer lookup on the client instead of posting back; the order is
            // created after a customer is picked, in CustomerSelected.
            newButton.OnClick = CustomersLookup.ShowHideReference;
            newButton.IsServerSide = false;

            // The same button object goes on both toolbars, and either toolbar may be absent.
            if (TopToolbar != null) TopToolbar.AddButton(newButton);
            if (BottomToolbar != null) BottomToolbar.AddButton(newButton);
        }

        private void AddDeleteButton()
        {
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<PaymentOrder>(Listing));

            if (TopToolbar != null) TopToolbar.AddButton(deleteButton);
            if (BottomToolbar != null) BottomToolbar.AddButton(deleteButton);
        }

	}

}
