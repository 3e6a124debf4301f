/*
 * Admin control that writes XML sitemap files for each page type, possibly several files per type,
 * plus a sitemap index that lists them, and lets the user create, regenerate or delete them by
 * postback. OnInit fills siteMapSources with three generators, binds them to the SiteMaps repeater
 * and registers the postback handlers; Refresh can later narrow that list to one source. The
 * number carried by a postback is used as a position in siteMapSources, so the handlers depend on
 * the list order used when the links were rendered. Each generation or deletion of a type's files
 * ends by rewriting the index from the files found on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using Core.Web.Admin.PageElements;
using Core.Web.Constants;
using norteNia.BLL;
using System.Xml.XPath;
using Core.Web.Objects.SiteMapGeneration;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using norteNia.BLL.Web;
using norteNia.Core;
using norteNia.DAL;
using Core.Web.Admin.Controls.XMLSiteMap;
using norteNia.Core.Utilities;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.XMLSiteMap
{
   /// <summary>
   /// Sitemap files live in the folder mapped from BaseVirtualUrl. Each page type's files are found
   /// with the pattern FileName*Extension, so a type with FileName F owns F, F1, F2 and so on, each
   /// followed by the extension.
   /// </summary>
   public class SiteMapExport : BaseControl
    {
       #region Private fields
        /// <summary>
        /// Generators in display order. Positions in this list are the numbers posted back by the
        /// update and delete links, and UpdateIndex lists files only for the types present here.
        /// </summary>
        private readonly List<ISiteMapSource> siteMapSources = new List<ISiteMapSource>();
        /// <summary>
        /// Shared by every XmlWriter this control creates, both sitemap files and the index. OnInit
        /// switches on indentation.
        /// </summary>
        private readonly XmlWriterSettings settings = new XmlWriterSettings();
        protected string updateLinkPrefix = Config<SiteMapConstants>.Current.SiteMapUpdateLinkPrefix;
        protected string deleteLinkPrefix = Config<SiteMapConstants>.Current.SiteMapDeleteLinkPrefix;
        protected string updateTitle = Config<SiteMapConstants>.Current.Update;
        protected string createTitle = Config<SiteMapConstants>.Current.Create;
        protected string deleteTitle = Config<SiteMapConstants>.Current.Delete;
        protected string indexTitle = Config<UrlConstants>.Current.SiteMapIndexFileName;
        /// <summary>
        /// Public URL of the index file: the application path, then the index name, then the
        /// extension. GetFileList and WriteIndexNode build URLs for the type files the same way.
        /// </summary>
        protected string indexUrl = BaseApplication.ApplicationPath + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension;
        protected string indexFileName = Config<UrlConstants>.Current.SiteMapIndexFileName;
        protected string indexFileNameUrl = BaseApplication.ApplicationPath + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension;
        #endregion

        #region Control members
        protected HtmlTable content;
        protected HtmlTableCell formContent;
        protected ActionResultView CustomActionResult;
        protected CollapsableBox Messages;
        protected Repeater SiteMaps;
        #endregion

        #region Public properties
        protected string UpdateLinkPrefix
        {
            get { return updateLinkPrefix; }
        }

        protected string DeleteLinkPrefix
        {
            get { return deleteLinkPrefix; }
        }

        protected string UpdateTitle
        {
            get { return updateTitle; }
        }

        protected string CreateTitle
        {
            get { return createTitle; }
        }

        protected string DeleteTitle
        {
            get { return deleteTitle; }
        }

        protected string IndexTitle
        {
            get { return indexTitle; }
        }

        protected string IndexUrl
        {
            get { return indexUrl; }
        }

        protected string IndexFileName 
        {
            get { return indexFileName; }
        }

        protected string IndexFileNameUrl
        {
            get { return indexFileNameUrl; }
        }
        #endregion

        /// <summary>
        /// The source number, not the page type, is appended to the action. UpdateSitemap parses it
        /// back from the "id" argument and uses it as a position in siteMapSources.
        /// </summary>
        protected string UpdateItemReference(int pageTypeID, int number)
        {
            return GetPostBackEventReference(Config<Actions>.Current.UpdateSitemap + number);
        }

        /// <summary>
        /// Builds the postback for deleting one source's files, in the same form as
        /// UpdateItemReference. GetLinks wraps the result in the confirmation script before putting
        /// it on the link.
        /// </summary>
        protected string DeleteItemReference(int pageTypeID, int number)
        {
            return GetPostBackEventReference(Config<Actions>.Current.DeleteSitemap + number);
        }

        protected string UpdateIndexReference
        {
            get
            {
                return GetPostBackEventReference(Config<Actions>.Current.UpdateSitemapIndex);
            }
        }

        /// <summary>
        /// Puts a warning that names the index file in lower case, together with the
        /// DeleteSitemapIndex postback, into the confirmation script template.
        /// </summary>
        protected string DeleteIndexReference
        {
            get
            {
                string warning = string.Format(Config<Core.Web.Constants.UI.Messages>.Current.DeleteItemConfirmationTemplate, indexFileName.ToLower());
                string scriptText = string.Format(js.ConfirmationScriptTemplate, warning, GetPostBackEventReference(Config<Actions>.Current.DeleteSitemapIndex));

                return scriptText;
            }
        }

        #region Protected methods
        /// <summary>
        /// Exists the index file.
        /// </summary>
        /// <returns></returns>
        protected bool ExistIndexFile()
        {
            // Checks the same physical path that UpdateIndex writes to and DeleteIndexHandler
            // deletes.
            return File.Exists(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension);
        }

        /// <summary>
        /// Exists the file.
        /// </summary>
        /// <returns></returns>
        protected bool ExistFile(int pageTypeID)
        {
            // An unknown page type returns false. For a known type, any file matching
            // FileName*Extension counts, so a single leftover part file is enough to return true.
            if (SiteMapPageTypeCollection.Instance.ContainsKey(pageTypeID))
            {
                SiteMapPageType currentPageType = SiteMapPageTypeCollection.Instance[pageTypeID];

                return Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl), string.Format("{0}*{1}",
                    currentPageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)).Length > 0;
            }

            return false;
        }

        /// <summary>
        /// Deletes the files.
        /// </summary>
        /// <param name="pageType">Type of the page.</param>
        protected void DeleteFiles(SiteMapPageType pageType)
        {
            // Removes every part file of the type, including numbered ones from an earlier run
            // that made more files. For example, if a previous run wrote F, F1 and F2 and the new
            // run writes only F and F1, the old F2 would otherwise stay on disk and be indexed.
            foreach (string file in Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl),
                                string.Format("{0}*{1}", pageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)))
            {
                    File.Delete(file);
            }
        }

        /// <summary>
        /// Gets the name of the page type.
        /// </summary>
        /// <param name="pageTypeID">The page type ID.</param>
        /// <returns></returns>
        protected static string GetPageTypeName(int pageTypeID)
        {
            // Returns the configured name passed through TextUtility.FormatText, or an empty
            // string for an unknown ID. GetLinks lower-cases the result for the delete warning.
            if (SiteMapPageTypeCollection.Instance.ContainsKey(pageTypeID))
            {
                return TextUtility.FormatText(SiteMapPageTypeCollection.Instance[pageTypeID].Name);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the links.
        /// </summary>
        /// <param name="pageTypeID">The page type ID.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        protected string GetLinks(int pageTypeID, int number)
        {
            // Example: when files exist for type 3 at position 2, the output is "(Update |
            // Delete)" with ids UpdateLinkPrefix+"3" and DeleteLinkPrefix+"3", and the delete link
            // goes through a confirmation. With no files the output is only "(Create)", which
            // posts the same update action.
            StringBuilder links = new StringBuilder();

            if (ExistFile(pageTypeID))
            {
                links.AppendFormat("(<a id=\"{0}\" href=\"#\" onclick=\"{1}\">{2}</a> | ", UpdateLinkPrefix + pageTypeID, UpdateItemReference(pageTypeID, number), UpdateTitle);
                string warning = string.Format(Config<Core.Web.Constants.UI.Messages>.Current.DeleteItemConfirmationTemplate, GetPageTypeName(pageTypeID).ToLower());
                string scriptText = string.Format(js.ConfirmationScriptTemplate, warning, DeleteItemReference(pageTypeID, number));
                links.AppendFormat("<a id=\"{0}\" href=\"#\" onclick=\"{1}\">{2}</a>)", DeleteLinkPrefix + pageTypeID, scriptText, DeleteTitle);
            }
            else
            {
                links.AppendFormat("(<a id=\"{0}\" href=\"#\" onclick=\"{1}\">{2}</a>)", UpdateLinkPrefix + pageTypeID, UpdateItemReference(pageTypeID, number), CreateTitle);
            }

            return links.ToString();
        }

        /// <summary>
        /// Gets the file list.
        /// </summary>
        /// <param name="pageTypeID">The page type ID.</param>
        /// <returns></returns>
        protected string GetFileList(int pageTypeID)
        {
            // Each matching file becomes a link that opens in a new window, pointing to the
            // application path plus the bare file name. A known type with no files yields an empty
            // list element, and an unknown type yields an empty string.
            if (SiteMapPageTypeCollection.Instance.ContainsKey(pageTypeID))
            {
                SiteMapPageType currentPageType = SiteMapPageTypeCollection.Instance[pageTypeID];

                StringBuilder list = new StringBuilder();
                list.AppendFormat("<ul class=\"{0}\">", Config<CssConstants>.Current.SitemapFileListClass);

                foreach (string file in Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl),
                        string.Format("{0}*{1}", currentPageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)))
                {
                    string fileName = new FileInfo(file).Name;
                    list.AppendFormat("<li><a href=\"{0}\" target=\"_blank\">{1}</a></li>",
                        BaseApplication.ApplicationPath + fileName,
                        fileName);

                }

                list.Append("</ul>");

                return list.ToString();
            }

            return string.Empty;
        }
        #endregion

        #region Control methods
        /// <summary>
        /// Handles the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The order here fixes the numbers: 0 for content pages, 1 for categories, 2 for
            // products.
            siteMapSources.Add(new ContentPageSiteMapGenerator());
            siteMapSources.Add(new CategorySiteMapGenerator());
            siteMapSources.Add(new ProductSiteMapGenerator());

            SiteMaps.DataSource = siteMapSources;
            SiteMaps.DataBind();

            // Update and delete for one source are registered by pattern, because the action name
            // carries the source number. The index actions below are exact names with no number.
            AddHandler(Config<Actions>.Current.UpdateSitemapActionPattern, UpdateSitemap);
            AddHandler(Config<Actions>.Current.DeleteSitemapActionPattern, DeleteSitemap);

            settings.Indent = true;

            AddHandler(Config<Actions>.Current.UpdateSitemapIndex, UpdateIndexHandler);
            AddHandler(Config<Actions>.Current.DeleteSitemapIndex, DeleteIndexHandler);

            CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
        }

        public void Refresh()
        {
            // Replaces the list built in OnInit. After a single-type Refresh, that type's source
            // sits at position 0, and the numbers in newly rendered links refer to this shorter
            // list.
            siteMapSources.Clear();

            content.Attributes["style"] = "border-spacing:0px";
            content.Attributes["cellspacing"] = "0";
            formContent.Attributes["style"] = "background:none";

            // A null or unmatched SitemapPageTypeID falls to the default case, which keeps all
            // three sources and leaves the action result visible. A matching ID shows one source
            // and hides CustomActionResult.
            switch (SitemapPageTypeID)
            { 
                case (int)SiteMapPageTypes.ContentPages:
                    siteMapSources.Add(new ContentPageSiteMapGenerator());
                    CustomActionResult.Visible = false;
                break;

                case (int)SiteMapPageTypes.Categories:
                    siteMapSources.Add(new CategorySiteMapGenerator());
                    CustomActionResult.Visible = false;
                break;

                case (int)SiteMapPageTypes.Products:
                    siteMapSources.Add(new ProductSiteMapGenerator());
                    CustomActionResult.Visible = false;
                break;

                default:
                    siteMapSources.Add(new ContentPageSiteMapGenerator());
                    siteMapSources.Add(new CategorySiteMapGenerator());
                    siteMapSources.Add(new ProductSiteMapGenerator());
                break;
            }

            SiteMaps.DataSource = siteMapSources;
            SiteMaps.DataBind();
        }

        #endregion
        /// <summary>
        /// Updates the sitemap.
        /// </summary>
        /// <param name="args">The args.</param>
        protected void UpdateSitemap(Dictionary<string, string> args)
        {
            int sitemapPageNumber;

            if (args.ContainsKey("id") && int.TryParse(args["id"], out sitemapPageNumber))
            {
                // GenerateFiles rewrites the type's files and the index. Rebinding refreshes the
                // repeater, so its link for the type switches from Create to Update.
                GenerateFiles(sitemapPageNumber);
                SiteMaps.DataBind();
            }

            ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.SuccessfulMessage);
        }

        /// <summary>
        /// Deletes the sitemap.
        /// </summary>
        /// <param name="args">The args.</param>
        protected void DeleteSitemap(Dictionary<string, string> args)
        {
            int sitemapPageNumber;

            // The id is used directly as a position in siteMapSources, so it must come from the
            // current list. The source's page type must also be known to the collection, or
            // nothing is deleted.
            if (args.ContainsKey("id") && int.TryParse(args["id"], out sitemapPageNumber)
                && SiteMapPageTypeCollection.Instance.ContainsKey(siteMapSources[sitemapPageNumber].PageTypeID))
            {
                SiteMapPageType currentPageType = SiteMapPageTypeCollection.Instance[siteMapSources[sitemapPageNumber].PageTypeID];
                DeleteFiles(currentPageType);
                // Rebuilding the index after the delete drops the removed files from it. The
                // rebind then shows the Create link for the type again.
                UpdateIndex();
                SiteMaps.DataBind();
            }

            ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.DeleteSuccessMessage);
        }

        /// <summary>
        /// Updates the index handler.
        /// </summary>
        /// <param name="args">The args.</param>
        private void UpdateIndexHandler(Dictionary<string, string> args)
        {
            UpdateIndex();

            ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.SuccessfulMessage);
        }

        /// <summary>
        /// Deletes the index handler.
        /// </summary>
        /// <param name="args">The args.</param>
        private void DeleteIndexHandler(Dictionary<string, string> args)
        {
            // Only the index file is removed; the type files stay in place and can be indexed
            // again by UpdateIndexHandler.
            if (ExistIndexFile())
            {
                File.Delete(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension);
            }

            ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.DeleteSuccessMessage);
        }

        /// <summary>
        /// Generates the files.
        /// </summary>
        /// <param name="sourceNumber">The source number.</param>
        protected void GenerateFiles(int sourceNumber)
        {
            // An unknown page type is ignored: nothing is deleted and nothing is written.
            if (SiteMapPageTypeCollection.Instance.ContainsKey(siteMapSources[sourceNumber].PageTypeID))
            {
                SiteMapPageType pageType = SiteMapPageTypeCollection.Instance[siteMapSources[sourceNumber].PageTypeID];
                // A limit that is set but below 1 stops before any file is deleted. A null limit
                // means no limit, so every page goes into a single file.
                if (pageType.MaxRecordsCountPerFile < 1 && pageType.MaxRecordsCountPerFile != null)
                {
                    return;
                }

                // Old files are removed before writing. If the page list is empty, the loop below
                // writes nothing, so the type is left with no files and the index no longer lists
                // it.
                DeleteFiles(pageType);

                int index = 0;

                // Primes the enumerator once. From here on, both loops stop when Current is null,
                // so the page list must report a null Current once it is exhausted.
                var enumerator = siteMapSources[sourceNumber].PageList.GetEnumerator();
                enumerator.MoveNext();

                while (enumerator.Current != null)
                {
                    int pageNumber = 0;
                    string newFileName = pageType.FileName;

                    // The first file uses FileName alone and later files append the counter.
                    // Example with a limit of 1000 and 2500 pages: F gets pages 1–1000, F1 gets
                    // 1001–2000, and F2 gets the last 500.
                    if (index > 0)
                    {
                        newFileName += index;
                    }

                    using (XmlWriter output = XmlWriter.Create( Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + newFileName + Config<UrlConstants>.Current.SiteMapFileExtension, settings))
                    {
                        if (output != null)
                        {
                            output.WriteStartElement(Config<SiteMapConstants>.Current.Urlset, Config<UrlConstants>.Current.SiteMapDocumentationScheme);

                            // Fills one file until the limit is reached or the pages run out. The
                            // outer loop then opens the next numbered file on the same enumerator,
                            // so no page is skipped or written twice.
                            while (enumerator.Current != null && (pageNumber < pageType.MaxRecordsCountPerFile || pageType.MaxRecordsCountPerFile == null))
                            {
                                // The entry's Key is written as the location and its Value as the
                                // last update date. Priority and change frequency come from the
                                // page type, so every page in a type shares them.
                                WriteSitemapNode(output, enumerator.Current.Value.Key, enumerator.Current.Value.Value,
                                                 pageType.Priority, pageType.SitemapChangeFrequency.Value);
                                enumerator.MoveNext();
                                ++pageNumber;
                            }

                            output.WriteEndElement();
                        }
                    }

                    ++index;
                }

                // Runs after every part file is closed, so the rebuilt index sees exactly the
                // files just written plus those of the other types still in siteMapSources.
                UpdateIndex();
            }
        }

        /// <summary>
        /// Writes the sitemap node.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="url">The URL.</param>
        /// <param name="lastUpdateDate">The last update date.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="frequency">The frequency.</param>
        private static void WriteSitemapNode(XmlWriter output, string url, DateTime lastUpdateDate, decimal? priority,  string frequency)
        {
            // Writes one url entry with its location, the last modification date as yyyy-MM-dd,
            // the change frequency in lower case, and the priority with two decimals in invariant
            // culture. For example, 0.5 becomes "0.50", and a null priority formats as an empty
            // string.
            output.WriteStartElement(Config<SiteMapConstants>.Current.Url);

            output.WriteStartElement(Config<SiteMapConstants>.Current.Location);
            output.WriteValue(url);
            output.WriteEndElement();
            output.WriteStartElement(Config<SiteMapConstants>.Current.LastModifyDate);
            output.WriteValue(lastUpdateDate.ToString("yyyy-MM-dd"));
            output.WriteEndElement();
            output.WriteStartElement(Config<SiteMapConstants>.Current.ChangeFrequency);
            output.WriteValue(frequency.ToLower());
            output.WriteEndElement();
            output.WriteStartElement(Config<SiteMapConstants>.Current.Priority);
            output.WriteValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", priority));
            output.WriteEndElement();

            output.WriteEndElement();
        }

        /// <summary>
        /// Updates the index.
        /// </summary>
        private void UpdateIndex()
        {
            // Also used below to skip the index itself whenever a type's FileName pattern would
            // match the index file.
            string newFileName = Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension;

            using (XmlWriter output = XmlWriter.Create(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + newFileName, settings))
            {
                if (output != null)
                {
                    output.WriteStartElement(Config<SiteMapConstants>.Current.SitemapIndex, Config<UrlConstants>.Current.SiteMapDocumentationScheme);

                    // Only types present in siteMapSources are listed. After Refresh narrows the
                    // list, rebuilding the index drops entries for other types even though their
                    // files remain on disk.
                    foreach (ISiteMapSource source in siteMapSources)
                    {
                        if (SiteMapPageTypeCollection.Instance.ContainsKey(source.PageTypeID))
                        {
                            SiteMapPageType currentPageType = SiteMapPageTypeCollection.Instance[source.PageTypeID];
                            foreach (string file in
                                Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl),
                                    string.Format("{0}*{1}", currentPageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)))
                            {
                                string currentFileName = new FileInfo(file).Name;
                                if (!currentFileName.Equals(newFileName))
                                {
                                    // Each entry is dated with the current time, not the file's
                                    // own write time.
                                    WriteIndexNode(output, currentFileName, DateTimeUtility.Now);
                                }
                            }
                        }
                    }

                    output.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes the index node.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="lastUpdateDate">The last update date.</param>
        private static void WriteIndexNode(XmlWriter output, string fileName, DateTime lastUpdateDate)
        {
            // The location is the application path plus the bare file name, which matches the URLs
            // that GetFileList links to.
            output.WriteStartElement(Config<SiteMapConstants>.Current.Sitemap);

            output.WriteStartElement(Config<SiteMapConstants>.Current.Location);
            output.WriteValue(BaseApplication.ApplicationPath + fileName);
            output.WriteEndElement();
            output.WriteStartElement(Config<SiteMapConstants>.Current.LastModifyDate);
            output.WriteValue(lastUpdateDate.ToString("yyyy-MM-dd"));
            output.WriteEndElement();

            output.WriteEndElement();
        }


        /// <summary>
        /// Read only by Refresh. Null, or an ID outside the three handled types, shows all sources.
        /// </summary>
        public int? SitemapPageTypeID
        {
            get;
            set;
        }
    }

}
