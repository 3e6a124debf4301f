/*
 * Declares the controls of a read-only admin view of a product file (title, preview flag and file
 * name) with no logic of its own.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;


using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Core.DBO.Service.Products;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// The fields refer to controls of matching ID. The preview flag is held in the Label alias
    /// rather than in a BooleanLabel.
    /// </summary>
    public class ProductFileViewer : BeanViewerControl<ProductFile>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView IsPreviewFieldView;
        protected Label IsPreviewLabel;
        protected FieldView FileNameFieldView;
        protected Label FileNameLabel;

    }
}
