/*
 * Provides page links around the current page of an ILinkPageableControl and hides itself when
 * there is at most one page. StartIndex and EndIndex mark a window of VisiblePagesRange pages on
 * each side of CurrentPage, clamped to 0 and PageCount - 1. GetPageUrl asks the pageable control
 * for each link's address.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls;
using Core.Web.Controls.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;

namespace Core.Web.Controls.Common
{
    public class LinkPaginator : FrontControl
    {
        #region Fields
        private int visiblePagesRange = 2;
        private ILinkPageableControl pageableControl;
        #endregion
        #region Properties
        public ILinkPageableControl PageableControl
        {
            get { return pageableControl; }
            set { pageableControl = value; }
        }

        public int CurrentPage
        {
            get
            {
                // Without a pageable control, the current page is 0 and PageCount is 1, so the
                // control hides itself in OnPreRender.
                if (PageableControl != null)
                    return PageableControl.CurrentPage;
                return 0;
            }
        }

        public int PageCount
        {
            get
            {
                if (PageableControl != null)
                    return PageableControl.PageCount;
                return 1;
            }
        }

        public int VisiblePagesRange
        {
            get { return visiblePagesRange; }
            set { visiblePagesRange = value; }
        }

        /// <summary>
        /// Worked example with range 2 and 10 pages: current page 1 gives a window of 0 to 3, and
        /// current page 8 gives 6 to 9.
        /// </summary>
        public int StartIndex
        {
            get
            {
                return Math.Max(CurrentPage - VisiblePagesRange, 0);
            }
        }

        public int EndIndex
        {
            get
            {

                return Math.Min(CurrentPage + VisiblePagesRange, PageCount - 1);
            }
        }

        #endregion

        #region Public Methods
        public string GetPageUrl(int pageNumber)
        {
            if (PageableControl != null)
            {
                // The cast throws InvalidCastException when the pageable control does not also
                // implement IPageableUrlProvider.
                return ((IPageableUrlProvider)PageableControl).GetPageUrl(pageNumber);
            }
            return string.Empty;
        }
        #endregion
        #region Overriden methods
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Decided in OnPreRender, after the pageable control has set its page count.
            Visible = PageCount > 1;
        }
        #endregion
    }
}
