/*
 * Keeps a list of site path items and hands that list to its renderer, which must implement
 * ISitePathRenderer.
 */
using System;
using System.Collections.Generic;
using log4net;
using norteNia.Controls.Renderers;
using norteNia.Core.Model;

namespace norteNia.Controls.BreadCrumbs
{
  public class SitePath : BaseControl
  {
    public override IControlRenderer Renderer
    {
      set
      {
        var sitePathRenderer = value as ISitePathRenderer;
        // Throwing here comes before base.Renderer is assigned, so a rejected renderer leaves the
        // current one in place.
        if (null == sitePathRenderer)
        {
          throw new ArgumentException("Renderer for SitePath should implement ISitePathRenderer.");
        }
        // Passes the list itself, not a copy, before the base class gets the renderer.
        sitePathRenderer.Nodes = Nodes;
        base.Renderer = value;
      }
    }

    public List<SitePathItem> Nodes
    {
      get { return nodes; }
    }

    readonly List<SitePathItem> nodes = new List<SitePathItem>();

  }
}
