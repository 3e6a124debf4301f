using System;
using System.Web.UI;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Renderers
{
	/// <summary>
	/// Renders paginator as simple panel.
	/// </summary>
	public class PaginatorDivRenderer : PaginatorBaseRenderer
	{
		/// <summary>
		/// CssClass to use for paginator panel.
		/// </summary>
		private string paginatorClass				= Config<PaginatorConfig>.Current.CssClass;

		/// <summary>
		/// CssClass to use for paginator page number link.
		/// </summary>
		private string pagesSpanClass	        	= Config<PaginatorConfig>.Current.PagesSpanClass;

		#region Public Properties

		/// <summary>
		/// Gets or sets CssClass to use for paginator panel.
		/// </summary>
		public string PaginatorClass
		{
			get{ return paginatorClass; }
			set{ paginatorClass = value; }
		}

		/// <summary>
		/// Gets or sets CssClass to use for paginator page number link.
		/// </summary>
		public string PagesSpanClass {
			get{ return pagesSpanClass; }
			set{ pagesSpanClass = value; }
		}

		#endregion

		/// <summary>
		/// Renders the control into a specified norteNia Div.
		/// </summary>
		/// <param name="writer">HtmlTextWriter.</param>
		public override void RenderControl(HtmlTextWriter writer)
		{
			// With one page or none, nothing at all is rendered, not even the title.
			if (Paginator.PageCount > 1)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, PaginatorClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);

				writer.AddAttribute(HtmlTextWriterAttribute.Class, Config<PaginatorConfig>.Current.TitleClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
				writer.Write(Config<ControlConstants>.Current.PaginatorTitle);
				writer.RenderEndTag();

				// Each button appears only when the paginator says it is visible. The icons come
				// before and after the page-number span.
				if (Paginator.FirstPageButtonVisible) RenderFirstPageIcon(writer);

				if (Paginator.PrevPageButtonVisible) RenderPrevPageIcon(writer);

				writer.AddAttribute(HtmlTextWriterAttribute.Class, PagesSpanClass);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

				//render the page numbers
				for (int pageIndex = Paginator.StartPageIndex;
					pageIndex < Paginator.StartPageIndex + Paginator.PageCount;
					pageIndex++)
				{
					RenderPageNumber(writer, pageIndex);
				}
				
				writer.RenderEndTag();

				if (Paginator.NextPageButtonVisible) RenderNextPageIcon(writer);

				if (Paginator.LastPageButtonVisible) RenderLastPageIcon(writer);

				writer.RenderEndTag();
			}
		}
	}
}
