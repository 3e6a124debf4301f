/*
 * Renders the site menu through a repeater bound to a fixed list of four entries and rebinds it
 * during each pre-render. GetCssClass gives the first row an extra class.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Web;

namespace Core.Web.Controls.Layout
{
    /// <summary>
    /// Represents main site menu.
    /// </summary>
    public class MainMenu : FrontControl
    {
        private const string FirstCssClass = "First";

        protected Repeater Items;

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);

            this.DataBind();
        }

        /// <summary>
        /// Binds data.
        /// </summary>
        public override void DataBind()
        {
            var menuItems = new List<MenuEntry> { MenuEntry.About, MenuEntry.Basket, MenuEntry.Contact, MenuEntry.Checkout };
            Items.DataSource = menuItems;

            base.DataBind();
        }

        /// <summary>
        /// Gets css class for menu item.
        /// </summary>
        protected static string GetCssClass(MenuEntry item, int index)
        {
            // Index 0 yields "First" followed by the entry's own class, such as "First X" for a
            // CssClass of "X". Later rows get the entry's class alone.
            return index > 0 ? item.CssClass : string.Format("{0} {1}", FirstCssClass, item.CssClass);
        }
    }
}
