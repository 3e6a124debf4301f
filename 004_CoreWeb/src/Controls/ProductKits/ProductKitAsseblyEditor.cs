using System.Linq;
using System.Web.UI.WebControls;
using Core.DBO.Entity.ProductKits;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Shopping.ProductKits;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;

namespace Core.Web.Controls.ProductKits
{
    /// <summary>
    /// Used to show menu for product customizing.
    /// </summary>
    public class ProductKitAsseblyEditor : BaseProductKitCustomizer
    {
        #region Constants

        /// <summary>
        ///  Specifies max title length for one drop down item, other title will be truncated.
        /// </summary>
        private const int maxTitleLength = 25;

        #endregion

        /// <summary>
        /// Creates drop down for the upgrade options.
        /// </summary>
        public string CreateKitItemDropDown(KitAssemblyItem kitItem)
        {
            // The option text is "quantity x title", with the title shortened to 25 characters;
            // the option that equals the item's current selection is marked as selected.
            return Html.Select<ProductKitItem>(SelectID(kitItem),
                kitItem.Items,
                item => string.Concat(item.Quantity, " x ", PrepareTitle(item.Title)),
                item => item.ProductKitItemID,
                item => new { color = item.Title },
                item => item.Equals(kitItem.SelectedProductKitItem),
                new { @class = "select-176" });
        }

        private static string PrepareTitle(string title)
        {
            // Truncates to maxTitleLength so long titles do not widen the fixed-width select.
            return TextUtility.ShrinkText(title, maxTitleLength);
        }

    }

}
