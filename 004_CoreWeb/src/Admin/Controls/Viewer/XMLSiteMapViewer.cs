/*
 * Shows one site map page type read-only, with its priority, change frequency, file name and
 * maximum records per file. During Init it prepares a site map export control for that page type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;


using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.XMLSiteMap;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects;
using Core.Web.Objects.Controls;

using Core.DBO;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Service.SiteOptions;
using Label = Core.Web.Objects.Controls.Label;

namespace Core.Web.Admin.Controls.Viewer
{
    public class XMLSiteMapViewer : BeanViewerControl<SiteMapPageType>
    {
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView CustomActionResult;
        protected norteNia.Controls.CollapsableBox Messages;
        protected FieldView PriorityFieldView;
        protected Label Priority;
        protected FieldView SitemapChangeFrequencyFieldView;
        protected Label ChangeFrequency;
        protected FieldView FileNameFieldView;
        protected Label FileName;
        protected FieldView MaxRecordsCountPerFileFieldView;
        protected Label MaxRecordsCountPerFile;
        protected XMLSiteMap.SiteMapExport SiteMapExport;

        /// <summary>
        /// Entity is read in Init, after base.OnInit, so it must already be available at that
        /// stage. The other viewers read it later, in Load or PreRender.
        /// </summary>
        protected override void OnInit( EventArgs e )
        {
            base.OnInit( e );

            // The page type ID is handed over before Refresh is called, so the export works on
            // this page type.
            this.SiteMapExport.SitemapPageTypeID = this.Entity.SitemapPageTypeID;
            this.SiteMapExport.Refresh();
            // The action result display takes its source from the request's action result on
            // ApplicationInstance.
            this.CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
        }
    }
}
