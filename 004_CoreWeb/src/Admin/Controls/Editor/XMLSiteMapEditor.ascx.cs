/*
 * Edits the sitemap settings of a SiteMapPageType. On init the priority box gets a regular
 * expression from RegExManager.GenerateUDoublePattern(3, 2). The change-frequency drop-down takes
 * its items from the SitemapChangeFrequency factory and is fixed at width 160. File name and
 * maximum record count use the base editor's behaviour.
 */
using System;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.SiteOptions;

namespace Core.Web.Admin.Controls.Editor
{
    public class XMLSiteMapEditor : Core.Web.Objects.Controls.BeanEditorControl<SiteMapPageType>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView PriorityFieldView;
        protected Core.Web.Objects.Controls.TextBox Priority;
        protected Core.Web.Objects.Controls.FieldView SitemapChangeFrequencyFieldView;
        protected Core.Web.Objects.Controls.DropDownList ChangeFrequency;
        protected Core.Web.Objects.Controls.FieldView FileNameFieldView;
        protected Core.Web.Objects.Controls.TextBox FileName;
        protected Core.Web.Objects.Controls.FieldView MaxRecordsCountPerFileFieldView;
        protected Core.Web.Objects.Controls.TextBox MaxRecordsCountPerFile;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Priority.ExtendedTemplate.RegularExpression = RegExManager.GenerateUDoublePattern(3, 2);
            ChangeFrequency.Factory = Factory<SitemapChangeFrequency>.Current;
            // Setting the width in code makes it independent of the markup.
            ChangeFrequency.Width = 160;
        }
    }
}
