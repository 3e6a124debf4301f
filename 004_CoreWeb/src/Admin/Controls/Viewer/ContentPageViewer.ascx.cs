/*
 * Shows a content page and, on load, builds its public URL once and uses it as both the link text
 * and the link target.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;

	using Core.DBO.Entity.Content;
	using Core.Web.Objects.Utility;

	public partial class ContentPageViewer : Core.Web.Objects.Controls.BeanViewerControl<ContentPage> {
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			string contentPageUrl = UrlBuilder.GetContentPageUrl(this.Entity);
			this.ContentPageUrl.Text = contentPageUrl;
			this.ContentPageUrl.NavigateUrl = contentPageUrl;
		}
	}
}
