/*
 * Shows one product image read-only. On load it passes the image to a ProductImages control as a
 * single-item list, together with the product image descriptor, and sets a caption from the
 * product image configuration.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;


using norteNia.Core.Config.Constants;

using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Objects;
using Core.Web.Objects.Upload;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Media;
using Core.DBO.Config.Products;
using Core.DBO.Static;
using Core.DBO.Service.Media;
using Core.DBO.Service.Products;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    public class ProductImageViewer : BeanViewerControl<ProductImage>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView FileFieldView;
        protected Label FileLabel;
        protected BooleanLabel IsMainLabel;
        /// <summary>
        /// This field is the plain System.Web Label, not the Label alias. It receives a caption
        /// from configuration rather than a field value.
        /// </summary>
        protected System.Web.UI.WebControls.Label ImageFieldView;
        protected ProductImages ProductImages;

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Wrapping the entity as the list's only element makes the multi-image control show
            // just this image. Entity must be non-null by the time base.OnLoad returns.
            this.ProductImages.Images = new List<IImage>(){ Entity };
            this.ProductImages.ImageDescriptor = ProductImageDescriptor.Instance;
            ImageFieldView.Text = Config<ProductImageConfig>.Current.Image;
        }
    }
}
