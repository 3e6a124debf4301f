/*
 * Renders the title bar of an admin module page: it finds the current module from a page that
 * implements IModulePage, and exposes that module's title, description and image path. It hides
 * itself on any other page. It also derives splitter widths from the title length and registers a
 * control-state field that holds the splitter's state. When no module is set, the text properties
 * all return empty strings.
 */
using System;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.DAL.Common;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Security;
using Core.Web.Constants;
using Core.Web.Objects.Web;
using norteNia.Controls;


namespace Core.Web.Admin.PageElements
{
    public class PageTitle : BaseControl
    {
        /// <summary>
        /// Each template is formatted with ClientID, so several instances on one page get distinct
        /// element IDs and state fields.
        /// </summary>
        private const string SplitterIDTemplate = "{0}Splitter";
        private const string LeftPanelIDTemplate = "{0}LeftPanel";
        private const string RightPanelIDTemplate = "{0}RightPanel";
        private const string StateFieldNameTemplate = "{0}state";
        private const int CollapsorWidthWithoutTitle = 100;
        private const int AverageTitleCharacterWidth = 10;

        private Module currentModule;

        protected string SplitterID
        {
            get { return string.Format(SplitterIDTemplate, ClientID); }
        }

        protected string LeftPanelID
        {
            get { return string.Format(LeftPanelIDTemplate, ClientID); }
        }

        protected string RightPanelID
        {
            get { return string.Format(RightPanelIDTemplate, ClientID); }
        }
        public Module CurrentModule
        {
            get { return currentModule; }
            set { currentModule = value; }
        }

        public string Title
        {
            get
            {
                if (CurrentModule != null)
                {
                    return CurrentModule.Title;
                }

                return string.Empty;
            }
        }
		
        public string Description
        {
            get
            {
                if (CurrentModule != null)
                {
                    return CurrentModule.Description;
                }

                return string.Empty;
            }
        }

        public string ImagePath
        {
            get
            {
                if (CurrentModule != null)
                {
                    // Joins the application path, the module image directory and the module's own
                    // image path, with no separators added.
                    return BaseApplication.ApplicationPath + Constants.Images.Current.ModuleImageDirectory + CurrentModule.ImagePath;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// For example, "Products" (8 characters) gives 100 + 8 × 10 = 180. An empty title gives 0.
        /// </summary>
        protected int TitleWidth
        {
            get
            {
                if (!string.IsNullOrEmpty(Title))
                {
                    return CollapsorWidthWithoutTitle + Title.Length * AverageTitleCharacterWidth;
                }

                return 0;
            }
        }

        /// <summary>
        /// Adds the base width a second time. "Products" gives 100 + 180 = 280, and no title gives
        /// 100.
        /// </summary>
        protected int CollapsorDividerLocation
        {
            get
            {
                return CollapsorWidthWithoutTitle + TitleWidth;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The field name is SplitterID followed by "state". For a ClientID of "x", that is
            // "xSplitterstate".
            AddControlStateField(string.Format(StateFieldNameTemplate, SplitterID));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A control that is already hidden skips the module lookup, so currentModule stays
            // unset.
            if (!Visible)
            {
                return;
            }

            var refToModulePage = Page as IModulePage;
            if (refToModulePage != null)
            {
                Visible = true;
                // The module is looked up by the page's ModuleID in ModulesCollection.Instance.
                currentModule = ModulesCollection.Instance[refToModulePage.ModuleID];
            }
            else
            {
                Visible = false;
            }
        }
    }
}
