/*
 * Page title control holding title text, image and tooltip for a renderer to draw. Each instance
 * creates one PageTitleTableRenderer as its default. A replacement set through Renderer must
 * implement IPageTitleRenderer, and it receives this control as its PageTitle before being passed
 * to the base.
 */
using System;
using norteNia.Controls.Renderers;
using norteNia.Controls.Utilities;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.PageTitles {
	public class PageTitle : BaseControl, IPageTitle {
		#region Fields
		private readonly IControlRenderer defaultRenderer;
		private string image;
		private string toolTip;
		private string title;
		#endregion
		#region Constructors
		public PageTitle() {
			defaultRenderer = new PageTitleTableRenderer();
		} 
		#endregion
		#region Overrides
		public override IControlRenderer Renderer {
			set {
				var renderer = value as IPageTitleRenderer;
				if (renderer == null)
					throw new ArgumentException("Renderer for PageTitle should extend IPageTitleRenderer.");
				renderer.PageTitle = this;
				base.Renderer = value;
			}
		} 

		public override IControlRenderer DefaultRenderer
		{
			get { return defaultRenderer; }
		}
		#endregion
		#region Properties
		public string Image
		{
			get { return image; }
			set { image = value; }
		}

		public string ToolTip {
			get { return toolTip; }
			set { toolTip = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}
		#endregion
	}

}
