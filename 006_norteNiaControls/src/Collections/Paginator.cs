/*
 * Page navigation for an IPageable, with first/prev/next/last arrows and a window of numbered page
 * links. Each link posts back an action, and its handler moves PageableControl.CurrentPage and
 * calls Refresh. Before render, Initialize sets which arrows show and the window (StartPageIndex,
 * PageCount) that the IPaginatorRenderer reads through its back-reference. CurrentPage is
 * zero-based while the page numbers shown are one-based. PageableControl must be set before
 * OnPreRender, which dereferences it without a check.
 */
using System;
using System.Collections.Generic;
using norteNia.Controls.Renderers;
using System.Web.UI;
using norteNia.Core.Model;
using norteNia.Controls.Collections.Config;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections
{
    public class Paginator : BaseControl, IPaginator
    {
        /// <summary>
        /// By default at most 5 page numbers are shown at once.
        /// </summary>
        private int visiblePageCount = 5;

        public IPageable PageableControl { get; set; }

        /// <summary>
        /// The first shown page number is one-based. The PageCount below is the number of page
        /// links shown, not the pageable control's total.
        /// </summary>
        public int StartPageIndex { get; set; }

        public int PageCount { get; set; }

        public bool PrevPageButtonVisible { get; set; }

        public bool NextPageButtonVisible { get; set; }

        public bool FirstPageButtonVisible { get; set; }

        public bool LastPageButtonVisible { get; set; }

        public int VisiblePageCount
        {
            get { return visiblePageCount; }
            set { visiblePageCount = value; }
        }

        public virtual string FirstPageReference
        {
            get { return GetPostBackEventReference(Config.FirstPageAction); }
        }

        public virtual string LastPageReference
        {
            get { return GetPostBackEventReference(Config.LastPageAction); }
        }

        public virtual string PrevPageReference
        {
            get { return GetPostBackEventReference(Config.PrevPageAction); }
        }

        public virtual string NextPageReference
        {
            get { return GetPostBackEventReference(Config.NextPageAction); }
        }

        public PaginatorConfig Config
        {
            get { return Config<PaginatorConfig>.Current; }
        }

        public virtual string GetPageNumberReference(int pageNumber)
        {
            // The one-based number is appended to the SetPageNumber action name. The handler
            // registered under Config.SetPageNumberActionPattern expects it under
            // Config.SetPageNumberKey.
            return GetPostBackEventReference(actions.SetPageNumber + pageNumber);
        }

        public override IControlRenderer DefaultRenderer
        {
            // A new renderer instance is created on every read.
            get { return new PaginatorDivRenderer(); }
        }

        public override IControlRenderer Renderer
        {
            set
            {
                // Any other renderer type is rejected. The accepted one gets this paginator before
                // it is stored, so it can read the flags and the page window.
                IPaginatorRenderer paginatorRendeer = value as IPaginatorRenderer;
            	if (paginatorRendeer == null)
            	{
					throw new ArgumentException("Renderer for Paginator should implement interface IPaginatorRenderer.");
            	}

            	paginatorRendeer.Paginator = this;
                base.Renderer = value;
            }
        }

        #region Event Handler

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddHandler(Config.FirstPageAction, FirstPageHandler);
            AddHandler(Config.PrevPageAction, PrevPageHandler);
            AddHandler(Config.NextPageAction, NextPageHandler);
            AddHandler(Config.LastPageAction, LastPageHandler);

            // A single handler serves every numbered link, matched by pattern instead of one exact
            // name.
            AddHandler(Config.SetPageNumberActionPattern, PostBackEventHandler);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Initialize();
        }

        #endregion

        #region Event Handling

        void PostBackEventHandler(Dictionary<string, string> args)
        {
            int pageNumber;
            // A missing or non-numeric key is ignored. The number is one-based, so "3" sets
            // CurrentPage to 2; no range check is made here.
            if (args.ContainsKey(Config.SetPageNumberKey) && Int32.TryParse(args[Config.SetPageNumberKey], out pageNumber))
            {
                PageableControl.CurrentPage = pageNumber - 1;
                PageableControl.Refresh();
            }
        }

        void FirstPageHandler(Dictionary<string, string> args)
        {
            PageableControl.CurrentPage = 0;
            PageableControl.Refresh();
        }

        void PrevPageHandler(Dictionary<string, string> args)
        {
            // Prev and next do not clamp. SetArrowsVisibility hides these buttons on the first and
            // last page.
            PageableControl.CurrentPage -= 1;
            PageableControl.Refresh();
        }

        void NextPageHandler(Dictionary<string, string> args)
        {
            PageableControl.CurrentPage += 1;
            PageableControl.Refresh();
        }

        void LastPageHandler(Dictionary<string, string> args)
        {
            // The last page index is the total page count minus one.
            PageableControl.CurrentPage = PageableControl.PageCount - 1;
            PageableControl.Refresh();
        }

        #endregion

        private void Initialize()
        {
            SetArrowsVisibility();
            SetPageCount();
        }

        private void SetArrowsVisibility()
        {
            // set prev/first visibility
            if(PageableControl.CurrentPage == 0)
            {
                PrevPageButtonVisible = false;
                FirstPageButtonVisible = false;
            }
            else
            {
                PrevPageButtonVisible = true;
                FirstPageButtonVisible = true;
            }

            // set next/last visibility
            if(PageableControl.CurrentPage < (PageableControl.PageCount - 1))
            {
                LastPageButtonVisible = true;
                NextPageButtonVisible = true;
            }
            else
            {
                LastPageButtonVisible = false;
                NextPageButtonVisible = false;
            }
        }

        private void SetPageCount()
        {
            // When all pages fit in the window, every page from 1 is shown.
            if(PageableControl.PageCount <= VisiblePageCount)
            {
                StartPageIndex = 1;
                PageCount = PageableControl.PageCount;
            }
            else
            {
                // Otherwise the window starts at the current page and grows one page to the right,
                // then one to the left, until it is full or both edges are hit. With 10 pages,
                // window 5 and index 4, it shows pages 3–7. At index 9 it shows pages 6–10.
                StartPageIndex = PageableControl.CurrentPage + 1;
                PageCount = 1;
                bool endReached = false;
                bool startReached = false;

                // calculate visible page count
                while(PageCount < VisiblePageCount && (!endReached || !startReached))
                {
                    // Despite the name, this flags the right edge: the next page would exceed the
                    // total.
                    startReached = (StartPageIndex + PageCount) > PageableControl.PageCount;
                    if(!startReached)
                    {
                        PageCount++;
                    }

                    // This flags the left edge: the window already starts at page 1.
                    endReached = StartPageIndex <= 1;
                    if(!endReached && PageCount < VisiblePageCount)
                    {
                        StartPageIndex--;
                        PageCount++;
                    }
                }
            }
        }
    }
}
