/*
 * Customer editor page that connects the base editor to the CustomerEditor control and sets up
 * three tabs. During OnInit it hides the discount-code and attribute tabs when their site options
 * are off, switching to the first tab if a hidden one was active, and then titles all three tabs
 * from the customer configuration. Activating the discount-code tab reloads its control. The
 * vertical toolbar gets add and view delivery-address buttons after the base buttons.
 */
using System;
using Core.Web.Admin.Controls.Binding.Customers;
using Core.DBO.Static;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects.Actions.Customers;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Core.EventArguments;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Customers;

namespace Core.Web.Admin.Pages.CustomerPages
{
    public partial class CustomerEditorPage : Core.Web.Objects.Controls.CoreEditorPage<Core.DBO.Entity.Customers.Customer>
    {
        #region Properties
        
        /// <summary>
        /// Gets the editor.
        /// </summary>
        /// <value>
        /// The editor.
        /// </value>
        protected override IEditablePlaceHolder<Core.DBO.Entity.Customers.Customer> Editor
        {
            get { return this.CustomerEditor; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Modules.CustomerManagement; }
	    }
        
		#endregion
		
        #region Event handlers

        /// <summary>
        /// Reloads the discount-code control every time its tab is activated, not only when the
        /// page loads.
        /// </summary>
        public void DiscountCodeTabActivateHandler(object sender, EventArgs<ITabItem> e)
        {
            this.CustomerDiscountCodes.Refresh();
        }

        #endregion

        #region Event raisers
		
        #region Base methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Site options are read again on every init, so a changed option shows or hides the
            // tabs on the next request.
            this.SetTabs();
            this.DetailsTab.Title = Config<CustomerConfig>.Current.DetailsTabTitle;
            this.DiscountCodeTab.Title = Config<CustomerConfig>.Current.DiscountCodesTabTitle;
            this.AttributesTab.Title = Config<CustomerConfig>.Current.CustomerAttributsTabTitle;
        }
        #endregion

        #endregion

        #region Methods
        #region Instance Methods
        private void SetTabs()
        {
            this.SetTab(DiscountCodeTab, SiteOptionsCollection.Instance.CheckOption(SiteOptions.CustomerDiscountEnabled));
            this.SetTab(AttributesTab, SiteOptionsCollection.Instance.CheckOption(SiteOptions.CustomerAttributesEnabled));
        }

        /// <summary>
        /// Shows or hides one tab. If the tab being hidden is the active one, index 0 becomes
        /// active so that no invisible tab stays selected. For example, with the attributes option
        /// off while AttributesTab is active, ActiveItemIndex is set to 0.
        /// </summary>
        private void SetTab(TabItem tabItem, bool tabItemVisible)
        {
            tabItem.Visible = tabItemVisible;
            if ((tabItemVisible == false) && (tabItem.Active))
            {
                this.TabContainer.ActiveItemIndex = 0;
            }
        }

        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            // Both actions receive the page itself, and the buttons are added in this order: add,
            // then view.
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
