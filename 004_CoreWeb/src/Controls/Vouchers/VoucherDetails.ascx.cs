/*
 * Exposes the hosting page's current product to the voucher details markup. The page must
 * implement IProductPage; on any other page, reading CurrentProduct throws a CustomException.
 */
using System.Web.UI;

using norteNia.Controls;
using norteNia.Core.Logging;

using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;

namespace Core.Web.Controls.Vouchers
{
    /// <summary>
    /// Подробные сведения о ваучере (аналогично деталям товара)
    /// </summary>
    public partial class VoucherDetails : FrontControl
    {
        /// <summary>
        /// Текущий товар
        /// </summary>
        protected Product CurrentProduct
        {
            get
            {
                IProductPage currentPage = Page as IProductPage;
                if (currentPage == null)
                {
                    throw new CustomException("Page should implement IProductPage interface.");
                }
                return currentPage.CurrentProduct;
            }
        }
    }
}
