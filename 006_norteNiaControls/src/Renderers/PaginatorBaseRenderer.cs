/*
 * Base for paginator renderers: holds the paginator plus the icon URIs and CSS class names, and
 * offers helpers that write the first, previous, next and last buttons and a single page number.
 * Subclasses implement the control rendering and choose which helpers to call and in what order.
 * Each button is an img whose onclick runs a script reference supplied by the paginator, while a
 * page number becomes a span for the current page or an anchor whose href runs the paginator's
 * script for that page. The assigned paginator must also be a Control, because button ids start
 * from its ClientID.
 */
using System;
using System.Web.UI;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Renderers
{
	/// <summary>
	/// Abstract base paginator renderer.
	/// </summary>
	public abstract class PaginatorBaseRenderer : AbstractControlRenderer, IPaginatorRenderer
	{
		/// <summary>
		/// Must be set before any helper runs; every helper reads it.
		/// </summary>
		private Collections.IPaginator paginator;

		/// <summary>
		/// Filled from PaginatorConfig when each renderer instance is created, each prefixed with
		/// the application path.
		/// </summary>
		private string
			firstIconUri	= ApplicationInstance.ApplicationPath + Config<PaginatorConfig>.Current.FirstPageIcon,
			prevIconUri		= ApplicationInstance.ApplicationPath + Config<PaginatorConfig>.Current.PreviousPageIcon,
			nextIconUri		= ApplicationInstance.ApplicationPath + Config<PaginatorConfig>.Current.NextPageIcon,
			lastIconUri		= ApplicationInstance.ApplicationPath + Config<PaginatorConfig>.Current.LastPageIcon;

		/// <summary>
		/// Defaults copied from PaginatorConfig at creation; the page number class may be empty, in
		/// which case page links get no class attribute.
		/// </summary>
		private string
			paginatorPageNumberClass	= Config<PaginatorConfig>.Current.PageNumberCssClass,
			paginatorCurrentPageClass	= Config<PaginatorConfig>.Current.CurrentPageCssClass,
			paginatorButtonClass		= Config<PaginatorConfig>.Current.ButtonCssClass;

		#region Public Properties

		public Collections.IPaginator Paginator
		{
			get { return paginator; }
			set{ paginator = value; }
		}

		/// <summary>
		/// Gets or sets the URI of the first page icon.
		/// </summary>
		public string FirstIconUri
		{
			// Setting a URI replaces the full value, so a new value must carry any application
			// path itself.
			get{ return firstIconUri; }
			set{ firstIconUri = value; }
		}

		/// <summary>
		/// Gets or sets the URI of the previous page icon.
		/// </summary>
		public string PrevIconUri
		{
			get{ return prevIconUri; }
			set{ prevIconUri = value; }
		}
		
		/// <summary>
		/// Gets or sets the URI of the next page icon.
		/// </summary>
		public string NextIconUri
		{
			get{ return nextIconUri; }
			set{ nextIconUri = value; }
		}
		
		/// <summary>
		/// Gets or sets the URI of the last page icon.
		/// </summary>
		public string LastIconUri
		{
			get{ return lastIconUri; }
			set{ lastIconUri = value; }
		}

		/// <summary>
		/// Used by RenderPageNumber for every page other than the current one.
		/// </summary>
		public string PaginatorPageNumberClass
        {
            get{ return paginatorPageNumberClass; }
            set{ paginatorPageNumberClass = value; }
        }

        public string PaginatorCurrentPageClass
        {
            get{ return paginatorCurrentPageClass; }
            set{ paginatorCurrentPageClass = value; }
        }

        public string PaginatorButtonClass
        {
            get{ return paginatorButtonClass; }
            set{ paginatorButtonClass = value; }
        }
		#endregion

		/// <summary>
		/// Render the first page icon.
		/// </summary>
		/// <param name="writer">HtmlTextWriter.</param>
		protected void RenderFirstPageIcon(HtmlTextWriter writer)
		{
			// With a paginator that is not a Control the cast yields null and reading ClientID
			// throws NullReferenceException. The id is the ClientID plus the first-page action
			// suffix, so a paginator's four buttons get distinct ids.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, (Paginator as Control).ClientID + Config<Actions>.Current.FirstPage);

			writer.AddAttribute(HtmlTextWriterAttribute.Src, FirstIconUri);
			writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-width:0px");
			// Combines the hand cursor class and the button class into one space-separated class
			// attribute.
			writer.AddAttribute(HtmlTextWriterAttribute.Class, string.Format("{0} {1}", Config<CssConstants>.Current.HandCssClass, PaginatorButtonClass));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, "Go to first page");
			// Passing false skips HTML encoding, so the script reference is written verbatim,
			// quotes included.
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Paginator.FirstPageReference, false);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		/// <summary>
		/// Render the previous page icon.
		/// </summary>
		/// <param name="writer">HtmlTextWriter.</param>
		protected void RenderPrevPageIcon(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, (Paginator as Control).ClientID + Config<Actions>.Current.PrevPage);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, PrevIconUri);
			writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-width:0px");
			writer.AddAttribute(HtmlTextWriterAttribute.Class, string.Format("{0} {1}", Config<CssConstants>.Current.HandCssClass, PaginatorButtonClass));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, "Go to previous page");
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Paginator.PrevPageReference, false);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		/// <summary>
		/// Render the next page icon.
		/// </summary>
		/// <param name="writer">HtmlTextWriter.</param>
		protected void RenderNextPageIcon(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, (Paginator as Control).ClientID + Config<Actions>.Current.NextPage);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, NextIconUri);
			writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-width:0px");
			writer.AddAttribute(HtmlTextWriterAttribute.Class, string.Format("{0} {1}", Config<CssConstants>.Current.HandCssClass, PaginatorButtonClass));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, "Go to next page");
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Paginator.NextPageReference, false);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		/// <summary>
		/// Render the last page icon.
		/// </summary>
		/// <param name="writer">HtmlTextWriter.</param>
		protected void RenderLastPageIcon(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, (Paginator as Control).ClientID + Config<Actions>.Current.LastPage);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, LastIconUri);
			writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-width:0px");
			writer.AddAttribute(HtmlTextWriterAttribute.Class, string.Format("{0} {1}", Config<CssConstants>.Current.HandCssClass, PaginatorButtonClass));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, "Go to last page");
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Paginator.LastPageReference, false);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		/// <summary>
		/// Render the current page number using the href attribute.
		/// </summary>
		/// <param name="writer">HtmlTextWriter.</param>
		/// <param name="pageNumber">Page number to render.</param>
		protected void RenderPageNumber(HtmlTextWriter writer, int pageNumber)
		{
			//if current page render as a span
			if (pageNumber - 1 == Paginator.PageableControl.CurrentPage)
			{
				// Page numbers are 1-based and CurrentPage is 0-based: pageNumber 3 matches
				// CurrentPage 2 and renders as a plain span without a link.
				writer.AddAttribute(HtmlTextWriterAttribute.Class, PaginatorCurrentPageClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
				writer.Write(pageNumber);
				writer.RenderEndTag();
			}
			else
			{
				// Only a non-empty class is written, so an empty setting leaves the anchor without
				// a class attribute.
				if (!String.IsNullOrEmpty(PaginatorPageNumberClass))
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Class, PaginatorPageNumberClass);
				}
	
				// The javascript prefix makes the link run the page reference script instead of
				// navigating to a URL.
				writer.AddAttribute(HtmlTextWriterAttribute.Href, js.JavascriptPrefix + Paginator.GetPageNumberReference(pageNumber));
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(pageNumber);
				writer.RenderEndTag();
			}
		}
		
	}
}
