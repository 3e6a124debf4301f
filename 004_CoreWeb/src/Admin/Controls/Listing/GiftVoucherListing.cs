/*
 * Admin listing of gift vouchers that adds only a search box field to the shared listing base. The
 * base supplies the action result, validation and counter wiring.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Core.Web.Admin.PageElements;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Controls;
using norteNia.Controls;
using Core.DBO.Entity.GiftVouchers;
using Core.Web.Admin.Controls.Popup;
using norteNia.Core.EventArguments;
using Core.Web.Admin.Controls;
using norteNia.Controls.Collections;
using norteNia.DAL.Queries;
using norteNia.DAL.MetaData;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using norteNia.Core.Utilities;
using norteNia.Core.Commands;
using norteNia.Validation.Validators;
using Core.DBO.Static;
using Core.Web.Objects.Controls;
namespace Core.Web.Admin.Controls.Listing
{
    public class GiftVoucherListing : CoreListingControl<GiftVoucher>
    {
        /// <summary>
        /// Declared for the markup's search box; no code here reads it.
        /// </summary>
        protected FilterTextBox SearchBox;
    }
}
