/*
 * Breadcrumb trail control whose content comes from the page itself. During OnInit the page
 * becomes the source if it implements IBreadCrumbsSource; otherwise the control hides itself.
 * Rendering goes to an IBreadCrumbsRenderer, by default the ul renderer, which receives the same
 * source.
 */
using System;
using System.Web.UI;
using norteNia.Controls;
using norteNia.Controls.Renderers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using System.Web;

namespace norteNia.BLL.Controls
{
    public class BreadCrumbs : norteNia.Controls.BaseControl
    {
        private IBreadCrumbsSource source;
        private readonly norteNia.Controls.Renderers.IControlRenderer defaultRenderer;

        public BreadCrumbs()
        {
            defaultRenderer = new BreadCrumbsUlRenderer();          
        }

        public BreadCrumbsConfig Config
        {
            get
            {
                return Config<BreadCrumbsConfig>.Current;
            }
        }

        public override IControlRenderer Renderer
        {
            set
            { 
                // Any other renderer type is rejected with ArgumentException. An accepted renderer
                // is given the source held at the time of assignment, which OnInit fills in from
                // the page.
                IBreadCrumbsRenderer breadCrumbsRenderer = value as IBreadCrumbsRenderer;
                if (breadCrumbsRenderer == null)
                    throw new ArgumentException("Renderer for BreadCrumbs should extend IBreadCrumbsRenderer.");
                breadCrumbsRenderer.Source = source;
                base.Renderer = value;
            }
        }

        public override IControlRenderer DefaultRenderer
        {
            get
            {
                return defaultRenderer;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            source = Page as IBreadCrumbsSource;
            IBreadCrumbsRenderer defaultBreadCrumbsRenderer = defaultRenderer as IBreadCrumbsRenderer;
            if (defaultBreadCrumbsRenderer != null)
                defaultBreadCrumbsRenderer.Source = source;
            this.Visible = source != null;
        }
    }
}
