using System.Collections.Generic;

namespace norteNia.BLL.Controls
{
    /// <summary>
    /// Page of the shop front that shows the path to it as bread crumbs.
    /// </summary>
    public interface IBreadCrumbsPage
    {
        List<BreadCrumbsItem> Path { get; }
    }
}
