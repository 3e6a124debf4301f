/*
 * Shows one product review read-only. Just before rendering, it replaces the review text label's
 * content with the result of passing the text through TextUtility.CutTextAreaHtml.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Core.Utilities;


using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Products;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    public class ReviewViewer : BeanViewerControl<Review>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView AuthorFieldView;
        protected Label AuthorLabel;
        protected FieldView CreationDateFieldView;
        protected Label CreationDateLabel;
        protected FieldView ProductFieldView;
        protected Label ProductLabel;
        protected FieldView TextFieldView;
        protected WysiwygLabel TextLabel;

        protected override void OnPreRender( EventArgs e )
        {
            base.OnPreRender( e );

            // This is set in PreRender, after base.OnPreRender, so it overrides anything assigned
            // to the label earlier in the page lifecycle. The value 30 is passed to the cut, and
            // Entity must be non-null here.
            TextLabel.Text = TextUtility.CutTextAreaHtml( Entity.Text, 30 );
        }
    }
}
