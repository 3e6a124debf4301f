/*
 * Renderer that receives a list of site path items to write.
 */
using System.Collections.Generic;
using norteNia.Core.Model;

namespace norteNia.Controls.Renderers
{
    public interface ISitePathRenderer : IControlRenderer
    {
        List<SitePathItem> Nodes { get; set; }
    }
}
