/*
 * Control that shows a content page chosen by a URL read from the query string. The page is loaded
 * on first access to ContentPage unless one was assigned. During load, a missing page raises a
 * 404, and a found page's metadata is copied into a hosting page that implements IMetaPage.
 */
using System.Web;
using System.Web.UI;
using Core.DBO.Entity.Content;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;

namespace Core.Web.Controls.ContentPages
{
	public class ContentPageDetails : FrontControl, IContentPage
	{
		#region Params

		private ContentPage contentPage;

		#endregion

		#region Properties

		public ContentPage ContentPage
		{
			get
			{
				// A null result is not cached, so while no page is found each access repeats the
				// look-up.
				if (contentPage == null)
					contentPage = LoadContentPage();

				return contentPage;
			}
			set { contentPage = value; }
		}
		#endregion

		#region Overriden Methods

		/// <summary>
		/// An unknown address is a missing page; a found page gives the hosting page its metadata.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			if (ContentPage == null)
				throw new HttpException(404, "Content page can not be found.");

			var metaPage = Page as IMetaPage;
			if (metaPage != null)
			{
				// A blank MetaTitle falls back to the page title, and Name mirrors whichever title
				// was chosen.
				metaPage.Metadata.Title = string.IsNullOrEmpty(ContentPage.MetaTitle) ? ContentPage.Title : ContentPage.MetaTitle;
				metaPage.Metadata.Name = metaPage.Metadata.Title;
				metaPage.Metadata.Description = ContentPage.MetaDescription;
				metaPage.Metadata.Keywords = ContentPage.MetaKeywords;
			}
		}
		#endregion

		#region Private Methods

		private ContentPage LoadContentPage()
		{
			var requestedPageUrl = RequestParamParser.InGet(Config<UrlConstants>.Current.ContentPageUrlRequestParamName, string.Empty);
			if (!string.IsNullOrEmpty(requestedPageUrl))
				return ContentPageManager.GetByUrl(requestedPageUrl);

			return null;
		} 
		#endregion
	}
}
