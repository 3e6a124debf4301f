using norteNia.Controls.Collections;
using Core.Web.Objects.Controls.Renderers;
using norteNia.Controls.Renderers;
using System;

namespace Core.Web.Objects.Controls
{
	/// <summary>
	/// Represents a paginator that uses links, for example, for constructing page navigation for site listing.
	/// </summary>
	public class LinkPaginator : Paginator
	{
		/// <summary>
		/// Starts empty so Replace never runs on null; a template with no "^" yields the same link
		/// for every page.
		/// </summary>
		private string urlTemplate = string.Empty;

		/// <summary>
		/// Gets the reference to the specific page.
		/// </summary>
		/// <param name="pageNumber">The page number.</param>
		/// <returns>Reference.</returns>
		public override string GetPageNumberReference(int pageNumber)
		{
			// Every "^" in the template is replaced; with "list?page=^" and page 3 this gives
			// "list?page=3".
			return UrlTemplate.Replace("^", pageNumber.ToString());
		}

		/// <summary>
		/// Gets the reference to the previous page.
		/// </summary>
		public override string PrevPageReference
		{
			get
			{
				// No lower bound here: on page 1 this gives page 0, so the renderer has to decide
				// whether the link is shown.
				return UrlTemplate.Replace("^", (PageableControl.CurrentPage - 1).ToString());
			}
		}

		/// <summary>
		/// Gets the reference to the next page.
		/// </summary>
		public override string NextPageReference
		{
			get
			{
				// Likewise unbounded above; on the last page this points past it.
				return UrlTemplate.Replace("^", (PageableControl.CurrentPage + 1).ToString());
			}
		}

		/// <summary>
		/// Returns the default renderer for Paginator control
		/// </summary>
		public override IControlRenderer DefaultRenderer
		{
			get
			{
				return new PaginatorLinkRenderer();
			}
		}

		/// <summary>
		/// Sets the renderer and its dependencies.
		/// </summary>
		public override IControlRenderer Renderer
		{
			set
			{
				// Only a PaginatorLinkRenderer is accepted, because it must be given this
				// paginator before it can build links.
				PaginatorLinkRenderer renderer = value as PaginatorLinkRenderer;
				if (renderer == null)
					throw new ArgumentException("Renderer for PaginatorLinkRenderer should implement interface IPaginatorRenderer.");

				// The back-reference is set before the base setter stores the renderer, so it is
				// never stored unlinked.
				renderer.Paginator = this;
				base.Renderer = value;
			}
		}

		/// <summary>
		/// Gets or Sets the url template.
		/// </summary>
		public string UrlTemplate
		{
			get { return urlTemplate; }
			set { urlTemplate = value; }
		}
	}
}
