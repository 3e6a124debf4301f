/*
 * Shows one media file read-only in the admin area. The inherited viewer supplies the entity, and
 * on load this class hands it to the images list and sets the caption of the categories section
 * from the entity's configured field strings.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.Core.Utilities;
using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Payment;

using Core.Web.Objects;
using Core.Web.Objects.Upload;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Config.Products;
using Core.DBO.Static;
using Core.DBO.Entity.Media;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Service.Customers;
using Core.DBO.Service.SiteOptions;
using Core.DBO.Service.Products;
using Core.DBO.Service.Subscriptions;
using Core.DBO.Service.Orders;
using Core.DBO.Service.Media;
using Core.DBO.Service.Regions;
using Label = Core.Web.Objects.Controls.Label;


namespace Core.Web.Admin.Controls.Viewer
{
    /// <summary>
    /// The protected fields are never assigned in this class. Each refers to the declared control
    /// with the same ID, so renaming a field means renaming its control too.
    /// </summary>
    public class MediaFileViewer : BeanViewerControl<MediaFile>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected CollapsableBox Messages;
        protected FieldView TitleFieldView;
        protected Label TitleLabel;
        protected FieldView FileNameFieldView;
        protected Label FileNameLabel;
        protected StaticLabel MediaFileCategoriesLabel;
        protected Binding.MediaFiles.MediaFileCategoriesViewer MediaFileCategories;
        protected CollapsableBox FilesCollapsableBox;
        protected MediaFileImagesList ImagesListControl;

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Entity is read after base.OnLoad has run. It must be non-null at this point, because
            // this line and the next both dereference it.
            this.ImagesListControl.MediaFile = this.Entity;
            // The caption gets a trailing colon: a field string of "Categories" is shown as
            // "Categories:".
            this.MediaFileCategoriesLabel.Text = string.Format( "{0}:", this.Entity.Config.FieldStrings[ "MediaCategories" ] );
        }
    }
}
