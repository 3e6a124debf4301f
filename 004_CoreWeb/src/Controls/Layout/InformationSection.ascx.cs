namespace Core.Web.Controls.Layout
{
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    using Constants;
    using norteNia.Core.Config.Constants;
    using Objects.Controls;
    using Objects.Web;

    /// <summary>
    /// Provides a control to display bottom menu options.
    /// </summary>
    public partial class InformationSection : FrontControl
    {
        /// <summary>
        /// The items count.
        /// </summary>
        private int itemsCount;

        #region Auto-generated fields

        /// <summary>
        /// The items.
        /// </summary>
        protected Repeater Items;

        #endregion

        #region Control Flow

        /// <summary>
        /// The event handler for the Load event. Is used to setup the actual values into control.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            DataBind();
        }

        #endregion

        #region Data Binding

        /// <summary>
        /// Binds data from the data source to the control.
        /// </summary>
        public override void DataBind()
        {
            var items = BuildItems();
            // Stored before binding because GetClass reads it while the repeater renders.
            itemsCount = items.Count;
            Items.DataSource = items;
            base.DataBind();
        }

        /// <summary>
        /// Builds the items.
        /// </summary>
        /// <returns>
        /// The items.
        /// </returns>
        private List<MenuEntry> BuildItems()
        {
            return new List<MenuEntry>
                       {
                           MenuEntry.DeliveryAndReturns, 
                           MenuEntry.PrivacyPolicy, 
                           MenuEntry.TermsAndConditions, 
                           MenuEntry.SiteSecurity
                       };
        }

        /// <summary>
        /// Gets the HTML class of the specified item.
        /// </summary>
        /// <param name="index">The index of the item in list.</param>
        /// <returns>The CSS class for the specified item.</returns>
        protected string GetClass(int index)
        {
            // Index 0 is tested first, so a single entry would get only the first class.
            if (index == 0)
            {
                return Config<CssConstants>.Current.FirstClass;
            }

            if (index == itemsCount - 1)
            {
                return Config<CssConstants>.Current.LastClass;
            }

            return string.Empty;
        }
        #endregion
    }
}
