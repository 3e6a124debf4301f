/*
 * Read-only customer page. It gives the base viewer page the CustomerViewer control and the
 * customer management module, and after the base toolbar buttons it adds buttons to add a delivery
 * address and to view delivery addresses.
 */
using Core.DBO.Entity.Customers;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects.Actions.Customers;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;

namespace Core.Web.Admin.Pages.CustomerPages
{
    public partial class CustomerViewerPage : Core.Web.Objects.Controls.CoreViewerPage<Core.DBO.Entity.Customers.Customer>
    {
        #region Properties

        protected override IViewerControl<Customer> Viewer
        {
            get { return this.CustomerViewer; }
        }


        public override int ModuleID
        {
            get { return (int)Core.DBO.Static.Modules.CustomerManagement; }
        }
        #endregion

        #region Methods
        #region Instance Methods

        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            // Both actions take the page itself. The buttons appear on the vertical toolbar in
            // this order: add, then view.
            var addButtonAction = new AddDeliveryAddressAction(this);
            var addButton = new ActionButton(addButtonAction);

            var viewButtonAction = new ViewDeliveryAddressesAction(this);
            var viewButton = new ActionButton(viewButtonAction);

            VerticalToolbar.AddButton(addButton);
            VerticalToolbar.AddButton(viewButton);
        }
        #endregion
        #endregion
    }
}
