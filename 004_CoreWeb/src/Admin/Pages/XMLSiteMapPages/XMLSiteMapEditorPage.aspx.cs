/*
 * Edits SiteMapPageType entities for the XML sitemap through the XMLSiteMapEditor control. It
 * reports the XML sitemap management module as its ModuleID.
 */
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Objects;
using Core.Web.Objects.Controls;
using norteNia.BLL.Web.UrlBuilding;
using Core.Web.Admin.PageElements;

namespace Core.Web.Admin.Pages.XMLSiteMapPages
{
    public class XMLSiteMapEditorPage : CoreEditorPage<SiteMapPageType>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.Editor.XMLSiteMapEditor XMLSiteMapEditor;

        /// <summary>
        /// The generic editor base loads and saves the entity only through this placeholder, so it
        /// must return the declared XMLSiteMapEditor.
        /// </summary>
        protected override norteNia.BLL.Controls.IEditablePlaceHolder<SiteMapPageType> Editor
        {
            get
            {
                return XMLSiteMapEditor;
            }
        }

        public override int ModuleID
        {
            get { return (int)Modules.XMLSitemapManagement; }
        }
    }
}
