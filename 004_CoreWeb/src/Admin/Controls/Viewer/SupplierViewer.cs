/*
 * Declares the controls of a read-only admin view of a supplier: title, contact name and phone,
 * email, stock period and notes.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;

using norteNia.Controls;

using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Static;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Products;
using Core.DBO.Config.Products;
using Core.DBO.Service.Products;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// The class holds only control references, each matched to a control of the same ID. The stock
    /// period view is named StockPeriodView, without the FieldView suffix the others use, so its
    /// control's ID has to use that name.
    /// </summary>
    public class SupplierViewer : BeanViewerControl<Supplier>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView ContactNameFieldView;
        protected Label ContactNameLabel;
        protected FieldView ContactPhoneFieldView;
        protected Label ContactPhoneLabel;
        protected FieldView EmailFieldView;
        protected Label EmailLabel;
        protected FieldView StockPeriodView;
        protected Label StockPeriodLabel;
        protected FieldView NotesFieldView;
        protected Label NotesLabel;

    }

}
